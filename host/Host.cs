// The game's start: the engine's part that the scene file and the player's device would do. It
// builds the scene in code (SceneLayout), runs the frames on the engine's fixed step, prints the
// screen and takes the player's taps as typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>dotnet run --project host -- [saveFolder]</summary>
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start(args.Length > 0 ? args[0] : "save");
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string said = Do(line.Trim());
            if (said != null)
                Console.WriteLine(said);
            Console.WriteLine(Screen());
        }
        PlayerPrefs.Save();
    }

    /// <summary>Opens the save folder and loads the scene "Home".</summary>
    public static void Start(string saveFolder)
    {
        Application.persistentDataPath = saveFolder;
        Engine.sceneBuilder = SceneLayout.Build;
        SceneManager.LoadScene("Home");
        Engine.Frame();
        Engine.Run(0.1f);
    }

    /// <summary>Carries out one command; returns the line to print when there is nothing to carry it out on.</summary>
    public static string Do(string command)
    {
        string[] words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 3 && words[0] == "type")
        {
            InputField field = UnityEngine.Object.FindObjectsOfType<InputField>().FirstOrDefault(f => f.name == words[1] && Shown(f.gameObject));
            if (field == null)
                return "no such input field: " + words[1];
            string text = words[2];
            field.text = field.characterLimit > 0 && text.Length > field.characterLimit ? text.Substring(0, field.characterLimit) : text;
            Engine.Frame();
            return null;
        }
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
            return null;
        }
        if (words.Length == 3 && words[0] == "drag" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
        {
            (Input.mouseHeld, Input.mouseX, Input.mouseY, EventSystem.current.pointerOverUI) = (true, dx, dy, false);
            Engine.Frame();
            (Input.mouseHeld, Input.mouseX, Input.mouseY) = (false, 0, 0);
            Engine.Frame();
            return null;
        }
        Button button = Clickable().FirstOrDefault(b => b.name == command);
        if (button == null)
            return "no such button: " + command;
        button.onClick.Invoke();
        Engine.Run(2);
        return null;
    }

    /// <summary>The scene's name, the texts shown, the buttons that can be clicked and the world.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("[" + SceneManager.GetActiveScene().name + "]\n");
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (Shown(text.gameObject))
                screen.Append(text.name + ": " + text.text.Replace('\n', ' ') + "\n");
        screen.Append("buttons: " + string.Join(", ", Clickable().Select(b => b.name).Distinct()) + "\n");
        screen.Append("world: camera " + Camera.main.transform.position + ", sun " + SceneLayout.Sun.color + ", "
            + string.Join(", ", SceneLayout.World.Where(go => go && Shown(go)).Select(go => go.name)));
        return screen.ToString();
    }

    static Button[] Clickable() => UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.enabled && Shown(b.gameObject)).ToArray();

    /// <summary>Active, and not shrunk away by itself or a parent.</summary>
    static bool Shown(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.localScale.x < 0.05f)
                return false;
        return go.activeInHierarchy;
    }
}
