/*
 * Checks the game's map, level choice, landmark assembly, save file and sounds by running whole
 * scenes. Most tests call StartGame with stars for chosen levels, find objects by name, invoke
 * their buttons' onClick, step frames and then read sprites, texts, colliders and PlayerController
 * state. The first test instead runs the example program as its own process and matches the scene
 * text it prints.
 */
using System;
using System.Diagnostics;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : EngineTest
{
    private static Sprite SpriteOf(string name) => Find<Image>(name).sprite;

    /// <summary>
    /// SendMessage also reaches non-public handlers. The press sees the start position, one frame
    /// runs with the pointer already at the end, and the release sees the end; the part must still
    /// be active then for Find to return it.
    /// </summary>
    private static void Drag(string part, float fromX, float fromY, float toX, float toY)
    {
        Input.mousePosition = new Vector3(fromX, fromY);
        GameObject.Find(part).SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(toX, toY);
        Engine.RunFrame();
        GameObject.Find(part).SendMessage("OnMouseUp");
    }

    [Fact]
    public void StartUpOpensTheMapThroughTheLoadingScreen()
    {
        // The example runs as a separate dotnet process on the temporary save folder, so only its
        // printed output is checked.
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
        start.ArgumentList.Add(SaveFolder);
        using Process example = Process.Start(start);
        // All input is written and closed before reading: 5 frames and a print, then 35 more
        // frames and a print.
        example.StandardInput.Write("frames 5\nshow\nframes 35\nshow\n");
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();

        // The Image summary prints fill only below 1, so half progress reads 0.5.
        Assert.Contains("window title: Landmarks of the World\nscene Loader\n  Progress: Image progress fill 0.5\n", output);
        // Searching only from the first Map dump keeps the Loader's lines, with their progress
        // bar, out of these checks.
        string map = output.Substring(output.IndexOf("scene Map"));
        Assert.Contains("Level1: at (-300, 100, 0); Image open; BoxCollider2D on; Button", map);
        Assert.Contains("Level2: at (-150, 100, 0); Image locked; BoxCollider2D off; Button", map);
        Assert.DoesNotContain("Progress", map);
    }

    [Fact]
    public void MapLevelsShowTheirSavedState()
    {
        StartGame((1, 1, 2), (1, 2, 0));

        // A starred level shows its name, picture and one object per star: with 2 stars
        // Level1Star2 exists and Level1Star3 does not.
        Assert.Equal("starred", SpriteOf("Level1").name);
        Assert.NotNull(GameObject.Find("Level1Star2"));
        Assert.Null(GameObject.Find("Level1Star3"));
        Assert.Equal("The Harbour", Find<TextMeshProUGUI>("Level1Name").text);
        Assert.Equal("world_1_level_1", SpriteOf("Level1Image").name);
        Assert.Equal("open", SpriteOf("Level2").name);
        Assert.Null(GameObject.Find("Level2Name"));
        Assert.Null(GameObject.Find("Level2Stars"));
        Assert.Equal("locked", SpriteOf("Level3").name);
        Assert.False(Find<BoxCollider2D>("Level3").enabled);

        // While a tutorial shows, the collider keeps the state that the tutorial left.
        TutorialController.Instance.TutorialObject.SetActive(true);
        // The collider of open level 2 is switched off by hand, and it stays off after Initialize
        // because the tutorial shows.
        Find<BoxCollider2D>("Level2").enabled = false;
        Find<MapLevel>("Level2").Initialize();
        Assert.False(Find<BoxCollider2D>("Level2").enabled);
    }

    [Fact]
    public void OnlyAnOpenLevelOfAnOpenWorldIsPlayed()
    {
        // World 2 itself is still closed in a fresh save, so its opened level 1 stays locked even
        // after a click.
        Game.LastChoosedWorld = 2;
        StartGame((2, 1, 0));
        Find<Button>("Level1").onClick.Invoke();
        Assert.Equal("locked", SpriteOf("Level1").name);

        Game.LastChoosedWorld = 1;
        ScenesController.LoadScene(Scenes.Map);
        Engine.RunFrame();
        // The locked level 2 and, while a window is marked active, level 1 both leave the map's
        // Levels in place and play no hit sound.
        Find<Button>("Level2").onClick.Invoke();
        Game.AnyWindowActive = true;
        Find<Button>("Level1").onClick.Invoke();
        Assert.NotNull(GameObject.Find("Levels"));
        Assert.False(Find<AudioSource>("Hit").isPlaying);

        Game.AnyWindowActive = false;
        // Without a window the click plays Hit, hides Levels and sets world 1, level 1 as current;
        // 25 frames later Gameplay is active.
        Find<Button>("Level1").onClick.Invoke();
        Assert.True(Find<AudioSource>("Hit").isPlaying);
        Assert.Null(GameObject.Find("Levels"));
        Assert.Equal((1, 1), (PlayerController.Instance.CurrentPlayerData.CurrentWorld, PlayerController.Instance.CurrentPlayerData.CurrentLevel));
        Engine.RunFrames(25);
        Assert.Equal(Scenes.Gameplay, ScenesController.GetActiveSceneName());
        Assert.Null(GameObject.Find("LoadingScreen"));
    }

    [Fact]
    public void AMapEventFiresOnceItsLevelHasAStar()
    {
        StartGame((1, 2, 1));
        Assert.Null(GameObject.Find("FirstStarWindow"));

        PlayerController.Instance.GetLevelState(1, 1).StarsCount = 1;
        // Event 100 is marked once the window shows, so a further reload does not show it again.
        ScenesController.LoadScene(Scenes.Map);
        Engine.RunFrames(2);
        Assert.Equal("Your first star!", Find<Text>("FirstStarWindow").text);
        Assert.True(PlayerController.Instance.GetOtherEvent(100).Achieved);

        ScenesController.LoadScene(Scenes.Map);
        Engine.RunFrame();
        Assert.Null(GameObject.Find("FirstStarWindow"));
    }

    [Fact]
    public void PartsDraggedIntoPlaceAssembleTheLandmark()
    {
        StartGame((1, 1, 1), (1, 2, 1), (1, 3, 1));
        Assert.True(Find<Animator>("Landmark").enabled);
        Find<Button>("Landmark").onClick.Invoke();
        Assert.NotNull(GameObject.Find("AssembleWindow"));

        // Dropped 30 units from its place, the part goes back to its start.
        Drag("Part1", -100, -100, -70, -30);
        Assert.Equal(new Vector3(-100, -100), GameObject.Find("Part1").transform.localPosition);
        Assert.False(PlayerController.Instance.GetPrecastObjectPartState(1).Achieved);

        // The first drop at (-70, -30) was 30 off the place (-40, 0) on each axis; this one at
        // (-40, -20) is 20 below it, snaps there and counts 1/3.
        Drag("Part1", -100, -100, -40, -20);
        Assert.Equal(new Vector3(-40, 0), GameObject.Find("Part1").transform.localPosition);
        Assert.Equal("1/3", Find<TextMeshProUGUI>("LandmarkCount").text);
        Assert.True(Find<AudioSource>("ColorComplete").isPlaying);
        Assert.False(Find<SpriteRenderer>("Part1").enabled);
        Assert.False(PlayerController.Instance.GetPrecastObjectState(1).Achieved);

        Drag("Part2", 0, -100, 0, 0);
        Drag("Part3", 100, -100, 40, 0);
        Assert.Equal("3/3", Find<TextMeshProUGUI>("LandmarkCount").text);
        Assert.True(PlayerController.Instance.GetPrecastObjectState(1).Achieved);

        // After the save is read again, the map shows the repaired picture and the button no
        // longer opens the window.
        PlayerController.Instance.Load();
        ScenesController.LoadScene(Scenes.Map);
        Assert.Equal(0, Find<Image>("LandmarkBroken").color.a);
        Assert.Equal(1, Find<Image>("LandmarkRepaired").color.a);
        Find<Button>("Landmark").onClick.Invoke();
        Assert.Null(GameObject.Find("AssembleWindow"));
    }

    [Fact]
    public void PartsUnlockByWorldThenLevel()
    {
        // With world 1, level 5 required, world 2 is active even at level 0 and world 1 only from
        // level 5; requiring world 2, level 1 makes world 1, level 5 inactive.
        PrecastObjectPart part = Add<PrecastObjectPart>("Part");
        part.WorldIdToAvailable = 1;
        part.LevelIdToAvailable = 5;

        Assert.True(part.IsActive(2, 0));
        Assert.False(part.IsActive(1, 4));
        Assert.True(part.IsActive(1, 5));
        part.WorldIdToAvailable = 2;
        part.LevelIdToAvailable = 1;
        Assert.False(part.IsActive(1, 5));
    }

    [Fact]
    public void ANewPartIsAnnouncedOncePerLandmarkAndLoad()
    {
        StartGame((1, 1, 1), (1, 2, 1));
        PlayerController player = PlayerController.Instance;
        Assert.NotNull(GameObject.Find("Notice1"));
        Assert.Null(GameObject.Find("Notice2"));
        Assert.True(player.GetOtherEvent(1).Achieved);

        // A part already placed is not announced, but its notice counts as given.
        player.SetPrecastObjectPartState(2, true);
        ScenesController.LoadScene(Scenes.Map);
        Assert.Null(GameObject.Find("Notice2"));
        Assert.True(player.GetOtherEvent(2).Achieved);
        Assert.Null(GameObject.Find("Notice1"));
    }

    [Fact]
    public void TheSaveIsEncryptedAndReadBackAfterARestart()
    {
        StartGame();
        PlayerData data = PlayerController.Instance.CurrentPlayerData;
        Assert.Equal((1, true, true, false), (data.CurrentWorld, data.WorldsData[0].IsOpen, data.WorldsData[0].LevelsData[0].IsOpen, data.WorldsData[1].IsOpen));
        Assert.False(PlayerController.Instance.GetOtherEvent(7).Achieved);

        PlayerController.Instance.GetLevelState(1, 3).StarsCount = 3;
        PlayerController.Instance.SetPrecastObjectPartState(2, true);
        // The save folder holds exactly one file, and the field name StarsCount does not appear in
        // its text.
        string file = Assert.Single(Directory.GetFiles(SaveFolder));
        Assert.DoesNotContain("StarsCount", File.ReadAllText(file));

        // Resetting the engine and registering the scenes again acts as a restart, so the values
        // checked next come from the file.
        Engine.Reset();
        GameScenes.Register();
        StartGame();
        Assert.Equal(3, PlayerController.Instance.GetLevelState(1, 3).StarsCount);
        Assert.True(PlayerController.Instance.GetPrecastObjectPartState(2).Achieved);
        Assert.False(PlayerController.Instance.GetPrecastObjectPartState(3).Achieved);
    }

    [Fact]
    public void TheHighestOpenWorldAndCompleteLevelAreFound()
    {
        // Level 4 is open but starless, so world 1's highest complete level is 2; opened world 2
        // becomes the highest open world, with no complete level, Id 0.
        StartGame((1, 2, 1), (1, 4, 0));
        PlayerController player = PlayerController.Instance;
        Assert.Equal(1, player.GetMaxOpenWorld().Id);
        Assert.Equal(2, player.GetMaxCompleteLevel(player.GetMaxOpenWorld()).Id);

        player.CurrentPlayerData.WorldsData[1].IsOpen = true;
        Assert.Equal(2, player.GetMaxOpenWorld().Id);
        Assert.Equal(0, player.GetMaxCompleteLevel(player.GetMaxOpenWorld()).Id);
    }

    [Fact]
    public void TheBackgroundFollowsTheCurrentWorld()
    {
        // After the current world changes, toggling the background off and on makes it pick
        // world_2.
        StartGame();
        Assert.Equal("world_1", SpriteOf("Background").name);

        GameObject background = GameObject.Find("Background");
        PlayerController.Instance.CurrentPlayerData.CurrentWorld = 2;
        background.SetActive(false);
        background.SetActive(true);
        Assert.Equal("world_2", SpriteOf("Background").name);
    }

    [Fact]
    public void SoundsPlayTheirSourceAndKeepItsBaseVolume()
    {
        // Only the Click source plays, and every audio object's volume stays 0.8.
        StartGame();
        AudioController.PlaySound(AudioKey.Click);

        Assert.True(Find<AudioSource>("Click").isPlaying);
        Assert.False(Find<AudioSource>("Hit").isPlaying);
        Assert.All(AudioController.Instance.AudioObjects, audioObject => Assert.Equal(0.8f, audioObject.Volume));
    }
}
