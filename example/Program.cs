using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: opens a scene, runs the frame loop and takes typed input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
        if (!Start(args.Length > 0 ? args[0] : "Main"))
        {
            Console.WriteLine("scenes: " + string.Join(", ", Engine.Scenes.Keys));
            return;
        }
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Command(line);
        PlayerPrefs.Save();
    }

    /// <summary>Registers the scenes, opens one and runs its first frame; false for an unknown one.</summary>
    public static bool Start(string scene)
    {
        Scenes.Register();
        if (!Engine.Scenes.ContainsKey(scene)) return false;
        Engine.LoadNow(scene);
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// One typed command; every command but wait is followed by one frame, so its effects settle,
    /// and by a second when that frame opened another scene, so its Start methods have run.
    /// </summary>
    public static void Command(string line)
    {
        string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        if (word[0] == "wait") { Engine.Run(Number(word[1])); return; }
        if (word[0] == "screen") { Screen(); return; }
        GameObject target = word.Length > 1 ? Find(word[1]) : null;
        if (target == null)
        {
            Console.WriteLine(word.Length > 1 ? "no active object " + word[1] : "commands: tap PATH | down/drag/up PATH X Y | slide PATH V | wait S | screen | quit");
            return;
        }
        switch (word[0])
        {
            case "tap":
                Button button = target.GetComponent<Button>();
                if (button) button.onClick.Invoke();
                else target.SendMessage("OnMouseDown");
                break;
            case "down":
            case "drag":
            case "up":
                var data = new PointerEventData { position = new Vector2(Number(word[2]), Number(word[3])) };
                if (word[0] == "down") foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
                else if (word[0] == "drag") foreach (var h in target.GetComponents<IDragHandler>()) h.OnDrag(data);
                else foreach (var h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
                break;
            case "slide":
                target.GetComponent<Slider>().value = Number(word[2]);
                break;
            default:
                Console.WriteLine("unknown command " + word[0]);
                return;
        }
        string scene = SceneManager.GetActiveScene().name;
        Engine.Frame();
        if (SceneManager.GetActiveScene().name != scene) Engine.Frame();
    }

    /// <summary>An active object by a / path, as GameObject.Find takes it; a part #N stands for
    /// child N, since copies share their names.</summary>
    static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject found = GameObject.Find(parts[0]);
        for (int i = 1; i < parts.Length && found != null; i++)
        {
            Transform t = found.transform;
            Transform next = !parts[i].StartsWith("#") ? t.Find(parts[i])
                : int.TryParse(parts[i].Substring(1), out int n) && n < t.childCount ? t.GetChild(n) : null;
            found = next != null && next.gameObject.activeSelf ? next.gameObject : null;
        }
        return found;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>The scene's name, then each active Text and each active Image with a sprite.</summary>
    static void Screen()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine("[" + scene.name + "]");
        foreach (GameObject root in scene.GetRootGameObjects()) Show(root.transform, root.name);
    }

    static void Show(Transform t, string path)
    {
        if (!t.gameObject.activeSelf) return;
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        if (text) Console.WriteLine(path + ": " + text.text.Replace("\n", " | "));
        else if (image && image.sprite) Console.WriteLine(path + ": [" + image.sprite.name + "]" + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00") : ""));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/" + t.GetChild(i).name);
    }
}
