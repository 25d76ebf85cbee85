// The example program plays the engine player's part for the game's scripts: it loads the Loader
// scene, then reads commands from standard input, one a line, until it ends.
//   frames N         runs N frames
//   mouse X Y        moves the mouse
//   press NAME       sends OnMouseDown to the named object, as the engine does over its collider
//   release NAME     sends OnMouseUp
//   click NAME       sends pointer down and up to the named UI object, then its Button's onClick
//   show             prints the active scene and what the screen shows
// Its first argument is the folder of the player's save (default: ./save).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Application.dataPath = GameScenes.FindDataPath();
Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
Application.productName = "Map";
Directory.CreateDirectory(Application.persistentDataPath);
GameScenes.Register();
SceneManager.LoadScene(Scenes.Loader);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    GameObject target = words.Length == 2 ? GameObject.Find(words[1]) : null;
    float x = 0, y = 0;

    switch (words.Length > 0 ? words[0] : "")
    {
        case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
            Engine.RunFrames(count);
            break;
        case "mouse" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y):
            Input.mousePosition = new Vector3(x, y);
            break;
        case "press" when target != null:
            target.SendMessage("OnMouseDown");
            break;
        case "release" when target != null:
            target.SendMessage("OnMouseUp");
            break;
        case "click" when target != null:
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
                handler.OnPointerDown(new PointerEventData());
            foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>())
                handler.OnPointerUp(new PointerEventData());
            Button button = target.GetComponent<Button>();
            if (button != null && button.interactable)
                button.onClick.Invoke();
            break;
        case "show" when words.Length == 1:
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject go in Engine.Objects)
                if (go.activeInHierarchy && go.ToString() != "")
                    Console.WriteLine("  " + go);
            break;
        default:
            Console.WriteLine("error: no such command or object: " + line);
            break;
    }
}
