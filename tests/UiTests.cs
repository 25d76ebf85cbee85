/*
 * Checks the UI scripts one at a time, mostly in scenes the test builds through LoadScene:
 * localization, button sprites, game events with and without an argument, animation events,
 * scrolling and scene switching. Each builder adds named objects and sets their fields; the test
 * then calls the scripts' public methods and reads the objects back by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiTests : EngineTest
{
    private static Sprite Sprite(string name) => new Sprite { name = name };

    private static CustomEvent Custom(string name, UnityAction action)
    {
        CustomEvent customEvent = new CustomEvent { Name = name, MainEvent = new UnityEvent() };
        customEvent.MainEvent.AddListener(action);
        return customEvent;
    }

    /// <summary>
    /// Console.Out is swapped for a StringWriter and restored in finally, so a throwing action does
    /// not leave later output redirected.
    /// </summary>
    private static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void TextsAreLocalizedFromTheSheet()
    {
        // An unknown key comes back unchanged, and GetRegexText returns the looked-up text with
        // ready replaced by done.
        Localizator.Initialize();
        Assert.Equal("The Tower", Localizator.GetText("world_1_level_4"));
        Assert.Equal("no_such_key", Localizator.GetText("no_such_key"));
        Assert.Equal("A new part of the landmark is done", Localizator.GetRegexText("new_part", "ready", "done"));

        // A language without its own sheet reads the English one from Resources.
        Game.Language = "xx";
        Localizator.Initialize();
        Assert.Equal("World map", Localizator.GetText("map_title"));

        // LocalizationText fills its Text from first_star, and the module with ToLowe set gives
        // map_title as WORLD MAP; one frame runs before both are read.
        LoadScene(() =>
        {
            LocalizationText text = Add<LocalizationText>("Text");
            text.Key = "first_star";
            text.LocalizableText = text.gameObject.AddComponent<Text>();
            TextMeshProUGUI meshText = Add<TextMeshProUGUI>("MeshText");
            meshText.gameObject.AddComponent<LocalizationController>().LocalizationKeys = new List<LocalizationModule>
            {
                new LocalizationModule { Key = "map_title", LocalizableMeshText = meshText, ToLowe = true }
            };
        });
        Engine.RunFrame();
        Assert.Equal("Your first star!", Find<Text>("Text").text);
        Assert.Equal("WORLD MAP", Find<TextMeshProUGUI>("MeshText").text);

        // A build has no sheet files, only Resources assets: it reads the chosen language's.
        Game.Language = "de";
        // Pointing dataPath at the save folder sets up that case: the only file there is the de
        // strings table written next, one row giving Weltkarte for map_title.
        Application.dataPath = SaveFolder;
        Directory.CreateDirectory($"{Application.dataPath}/Resources/Localization/de");
        File.WriteAllText($"{Application.dataPath}/Resources/Localization/de/strings.txt", "<Table><Row><Cell><Data>map_title</Data></Cell><Cell><Data>Weltkarte</Data></Cell></Row></Table>");
        Localizator.Initialize();
        Assert.Equal("Weltkarte", Localizator.GetText("map_title"));
    }

    [Fact]
    public void ButtonsShowTheirPointerStates()
    {
        // An AudioController with a Click source is built next to the button so that a press has a
        // sound to play.
        LoadScene(() =>
        {
            AudioSource click = Add<AudioSource>("Click");
            click.gameObject.AddComponent<AudioController>().AudioObjects = new[] { new AudioObject { Key = AudioKey.Click, Source = click } };
            ButtonState button = Add<ButtonState>("Button");
            button.gameObject.AddComponent<Image>();
            button.gameObject.AddComponent<Button>();
            (button.Normal, button.Hover, button.Pressed, button.Disable) = (Sprite("normal"), Sprite("hover"), Sprite("pressed"), Sprite("disable"));
        });
        ButtonState state = Find<ButtonState>("Button");
        Image image = Find<Image>("Button");
        Assert.Equal("normal", image.sprite.name);

        // Enter gives hover, down gives pressed and plays Click, up gives hover again as the
        // pointer is still over it, and exit gives normal.
        state.OnPointerEnter(new PointerEventData());
        Assert.Equal("hover", image.sprite.name);
        state.OnPointerDown(new PointerEventData());
        Assert.Equal("pressed", image.sprite.name);
        Assert.True(Find<AudioSource>("Click").isPlaying);
        state.OnPointerUp(new PointerEventData());
        Assert.Equal("hover", image.sprite.name);
        state.OnPointerExit(new PointerEventData());
        Assert.Equal("normal", image.sprite.name);

        // Once disabled the Button is not interactable and even a press keeps the disable sprite;
        // Enabled brings back both.
        state.Disabled();
        state.OnPointerDown(new PointerEventData());
        Assert.Equal("disable", image.sprite.name);
        Assert.False(Find<Button>("Button").interactable);
        state.Enabled();
        Assert.Equal("normal", image.sprite.name);
        Assert.True(Find<Button>("Button").interactable);

        // Pulsate runs as a coroutine stepped by frames: after 18 frames the scale is 1.1 on each
        // axis, and 19 more bring it back to 1.
        state.StartCoroutine(state.Pulsate());
        Engine.RunFrames(18);
        Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), state.transform.localScale);
        Engine.RunFrames(19);
        Assert.Equal(new Vector3(1, 1, 1), state.transform.localScale);
    }

    [Fact]
    public void MultipleButtonStatesChangeEveryImage()
    {
        LoadScene(() =>
        {
            AudioSource click = Add<AudioSource>("Click");
            click.gameObject.AddComponent<AudioController>().AudioObjects = new[] { new AudioObject { Key = AudioKey.Click, Source = click } };
            MultipleButtonState button = Add<MultipleButtonState>("Button");
            button.gameObject.AddComponent<Button>();
            // Frame and Icon each get one DataButtonState with four sprites named after them, so
            // every state must show on both images.
            button.DataButttonsState = new List<DataButtonState>();
            foreach (string name in new[] { "Frame", "Icon" })
                button.DataButttonsState.Add(new DataButtonState { Image = Add<Image>(name), Normal = Sprite(name + "_normal"), Hover = Sprite(name + "_hover"), Pressed = Sprite(name + "_pressed"), Disable = Sprite(name + "_disable") });
        });
        MultipleButtonState state = Find<MultipleButtonState>("Button");
        Assert.Equal(("Frame_normal", "Icon_normal"), (Find<Image>("Frame").sprite.name, Find<Image>("Icon").sprite.name));

        // A press before the pointer enters still leaves pressed showing after enter; release then
        // gives hover.
        state.OnPointerDown(new PointerEventData());
        state.OnPointerEnter(new PointerEventData());
        Assert.Equal(("Frame_pressed", "Icon_pressed"), (Find<Image>("Frame").sprite.name, Find<Image>("Icon").sprite.name));
        state.OnPointerUp(new PointerEventData());
        Assert.Equal(("Frame_hover", "Icon_hover"), (Find<Image>("Frame").sprite.name, Find<Image>("Icon").sprite.name));

        // After Disabled, leaving the button keeps the disable sprites.
        state.Disabled();
        state.OnPointerExit(new PointerEventData());
        Assert.Equal(("Frame_disable", "Icon_disable"), (Find<Image>("Frame").sprite.name, Find<Image>("Icon").sprite.name));
        Assert.False(state.Button.interactable);
    }

    [Fact]
    public void GameEventsReachTheirListeners()
    {
        GameEvent gameEvent = ScriptableObject.CreateInstance<GameEvent>();
        List<string> heard = new List<string>();
        LoadScene(() =>
        {
            foreach (string name in new[] { "A", "B", "Silent" })
            {
                GameEventListener listener = Add<GameEventListener>(name);
                // The listener's gameEvent field is set by name through Engine.SetField; Silent
                // gets async responses but an empty sync list.
                Engine.SetField(listener, "gameEvent", gameEvent);
                listener.AsyncResponse = new UnityEvent();
                listener.AsyncResponse.AddListener(() => heard.Add(name));
                listener.SyncResponse = name == "Silent" ? new List<CustomEvent>() : new List<CustomEvent>
                {
                    Custom("first", () => heard.Add(name + "1")),
                    Custom("second", () => heard.Add(name + "2"))
                };
            }
        });

        // Raising to all reaches the listeners in reverse order of adding (Silent, B, A); index 0
        // reaches A, the first added; a name reaches that object; an unknown name reaches no one.
        gameEvent.RaiseAsync();
        gameEvent.RaiseAsync(0);
        gameEvent.RaiseAsync("B");
        gameEvent.RaiseAsync("Nobody");
        Assert.Equal(new[] { "Silent", "B", "A", "A", "B" }, heard);

        heard.Clear();
        // Name A runs both of A's sync responses in order; (1, 1) is listener B and its second
        // response; B with first picks that response by name; listener 2, Silent, has none and
        // logs it.
        gameEvent.RaiseSync("A");
        gameEvent.RaiseSync(1, 1);
        gameEvent.RaiseSync("B", "first");
        Assert.Equal(new[] { "A1", "A2", "B2", "B1" }, heard);
        Assert.Contains("syncResponse is empty", Logged(() => gameEvent.RaiseSync(2)));

        heard.Clear();
        // With A's object inactive, raising to all reaches only Silent and B.
        GameObject.Find("A").SetActive(false);
        gameEvent.RaiseAsync();
        Assert.Equal(new[] { "Silent", "B" }, heard);
    }

    [Fact]
    public void GameEventsWithAnArgumentReachTheirListeners()
    {
        GameEventT1 gameEvent = ScriptableObject.CreateInstance<GameEventT1>();
        List<string> heard = new List<string>();
        LoadScene(() =>
        {
            foreach (string name in new[] { "A", "B" })
            {
                GameEventListenerT1 listener = Add<GameEventListenerT1>(name);
                Engine.SetField(listener, "gameEvent", gameEvent);
                listener.AttachListener(arg => heard.Add(name + ":" + arg.name));
            }
        });
        Sprite arg = Sprite("star");
        UnityAction<UnityEngine.Object> extra = other => heard.Add("extra");

        // Raising to all goes B then A, the reverse of adding; index 0 is A; the name B reaches B
        // alone.
        gameEvent.Raise(arg);
        gameEvent.Raise(0, arg);
        gameEvent.Raise("B", arg);
        Assert.Equal(new[] { "B:star", "A:star", "A:star", "B:star" }, heard);

        heard.Clear();
        // The extra action runs after A's own one; after DetachListener, A hears the raise once
        // again with only its own action.
        Find<GameEventListenerT1>("A").AttachListener(extra);
        gameEvent.Raise("A", arg);
        Find<GameEventListenerT1>("A").DetachListener(extra);
        gameEvent.Raise("A", arg);
        Assert.Equal(new[] { "A:star", "extra", "A:star" }, heard);
    }

    [Fact]
    public void AnimationEventsRunTheirEvents()
    {
        List<string> heard = new List<string>();
        LoadScene(() =>
        {
            AnimationEvents animationEvents = Add<AnimationEvents>("Animation");
            animationEvents.Events = new List<UnityEvent> { new UnityEvent(), new UnityEvent() };
            animationEvents.Events[1].AddListener(() => heard.Add("event 1"));
            animationEvents.CustomEvents = new List<CustomEvent> { Custom("open", () => heard.Add("open")), Custom("close", () => heard.Add("close")) };
        });
        AnimationEvents events = Find<AnimationEvents>("Animation");

        // Index 1 picks the second UnityEvent and the second CustomEvent, close; open is found by
        // name, and the missing name runs nothing and throws nothing.
        events.EnableEvent(1);
        events.EnableCustomEvent(1);
        events.EnableCustomWithName("open");
        events.EnableCustomWithName("missing");
        Assert.Equal(new[] { "event 1", "close", "open" }, heard);

        // Disable deactivates the object, so GameObject.Find, which sees only active objects,
        // gives null; Enable makes it findable again.
        events.Disable();
        Assert.Null(GameObject.Find("Animation"));
        events.Enable();
        Assert.NotNull(GameObject.Find("Animation"));
    }

    [Fact]
    public void ScrollingStaysWithinTheBaseLength()
    {
        // The content starts at (300, 0) under Scroll, with Target at (80, -120) inside it.
        LoadScene(() =>
        {
            ScrollRect scrollRect = Add<ScrollRect>("Scroll");
            scrollRect.content = new GameObject("Content").AddComponent<RectTransform>();
            scrollRect.content.parent = scrollRect.transform;
            scrollRect.content.localPosition = new Vector3(300, 0);
            RectTransform target = new GameObject("Target").AddComponent<RectTransform>();
            target.parent = scrollRect.content;
            target.localPosition = new Vector3(80, -120);
            scrollRect.gameObject.AddComponent<ScrollRectMover>().ScrollRect = scrollRect;
        });
        ScrollRectMover mover = Find<ScrollRectMover>("Scroll");
        RectTransform content = Find<ScrollRect>("Scroll").content;

        // Traced results: asking for y 500 ends at (0, 300); scrolling to Target gives (0, 120),
        // the opposite of its y; ScrollToBase restores (300, 0).
        mover.ScrollTo(new Vector3(0, 500));
        Assert.Equal(new Vector3(0, 300), content.localPosition);
        mover.ScrollTo(Find<RectTransform>("Target"));
        Assert.Equal(new Vector3(0, 120), content.localPosition);
        mover.ScrollToBase();
        Assert.Equal(new Vector3(300, 0), content.localPosition);

        // MoveTo works over frames: toward (-1000, 50) the content is at (0, 0) after one frame
        // and stops at (-300, 0) after the next; toward Target it reaches (-80, 0), the opposite
        // of its x, within two frames.
        mover.MoveTo(new Vector3(-1000, 50));
        Engine.RunFrame();
        Assert.Equal(new Vector3(0, 0), content.localPosition);
        Engine.RunFrame();
        Assert.Equal(new Vector3(-300, 0), content.localPosition);
        mover.MoveTo(Find<RectTransform>("Target"));
        Engine.RunFrames(2);
        Assert.Equal(new Vector3(-80, 0), content.localPosition);
    }

    [Fact]
    public void ScenesSwitchAndRememberTheLastOne()
    {
        // Gameplay becomes active with Map kept as LastActiveScene; the map's MapController is
        // gone while the PlayerController object carries over as the same object.
        StartGame();
        Assert.True(ScenesController.isActiveScene(Scenes.Map));

        ScenesController.LoadScene(Scenes.Gameplay);
        Assert.Equal(Scenes.Gameplay, ScenesController.GetActiveSceneName());
        Assert.Equal(Scenes.Map, ScenesController.LastActiveScene);
        Assert.False(ScenesController.isActiveScene(Scenes.Map));
        Assert.Null(GameObject.Find("MapController"));
        Assert.Same(PlayerController.Instance.gameObject, GameObject.Find("PlayerController"));
    }
}
