// The player: does the Unity player's part for the game's scripts. It registers the build's
// scenes (Scenes.cs), runs the frame loop, takes one typed command a line and prints a text view
// of what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Player
{
    static Player()
    {
        Scenes.Register();
    }

    public static void Main(string[] args)
    {
        Application.quitting += () => Environment.Exit(0);
        Start(args.Length > 0 ? args[0] : "0");
        string line;
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    /// <summary>
    /// Opens the scene of that build index or name, as pressing Play in the editor does.
    /// </summary>
    public static void Start(string scene)
    {
        if (int.TryParse(scene, out int buildIndex))
        {
            SceneManager.LoadScene(buildIndex);
        }
        else
        {
            SceneManager.LoadScene(scene);
        }
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command; each but show and wait is followed by one frame. False ends the player.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(argument);
                if (target == null)
                {
                    Console.WriteLine("nothing active is named " + argument);
                    return true;
                }
                target.SendMessage("OnMouseDown");
                break;
            case "key":
                if (!Enum.TryParse(argument, out KeyCode key))
                {
                    Console.WriteLine("unknown key " + argument);
                    return true;
                }
                Engine.Press(key);
                break;
            case "type":
                TMP_InputField field = UnityEngine.Object.FindObjectOfType<TMP_InputField>();
                if (field == null)
                {
                    Console.WriteLine("no active input field");
                    return true;
                }
                foreach (char ch in argument)
                {
                    Type(field, ch);
                }
                break;
            case "wait":
                int frames = (int)MathF.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Engine.step);
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame();
                }
                return true;
            case "show":
                Console.Write(Show());
                return true;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click NAME, key NAME, type TEXT, wait SECONDS, show, quit");
                return true;
        }
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// The field's validator edits the text and the caret; a null character back refuses the key.
    /// </summary>
    static void Type(TMP_InputField field, char ch)
    {
        string text = field.text;
        int caret = field.caretPosition;
        if (field.inputValidator.Validate(ref text, ref caret, ch) != (char)0)
        {
            field.text = text;
            field.caretPosition = caret;
        }
    }

    /// <summary>
    /// The scene's name, a line for each active object that shows something, where the camera
    /// faces, and the sounds played since the last view.
    /// </summary>
    public static string Show()
    {
        StringBuilder view = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        List<string> sounds = new List<string>();
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Describe(root, "", view, sounds);
        }
        if (GameObject.Find("Main Camera") != null)
        {
            view.AppendLine("camera faces " + Faces());
        }
        view.AppendLine("sounds: " + string.Join(", ", sounds));
        return view.ToString();
    }

    static void Describe(GameObject go, string path, StringBuilder view, List<string> sounds)
    {
        if (!go.activeSelf)
        {
            return;
        }
        path += go.name;
        List<string> shown = new List<string>();
        string text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<TextMeshPro>()?.text;
        if (!string.IsNullOrEmpty(text))
        {
            shown.Add("\"" + text + "\"");
        }
        TMP_InputField field = go.GetComponent<TMP_InputField>();
        if (field != null)
        {
            shown.Add("field \"" + field.text + "\"");
        }
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer?.sharedMaterial != null)
        {
            Color c = renderer.sharedMaterial.color;
            shown.Add(FormattableString.Invariant($"material {renderer.sharedMaterial.name} ({c.r:0.##}, {c.g:0.##}, {c.b:0.##})"));
        }
        if (go.name == "scoreboard")
        {
            shown.Add(FormattableString.Invariant($"width {go.transform.localScale.x:0.##}"));
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            shown.Add("state " + animator.state);
        }
        MonoBehaviour script = go.GetComponent<MonoBehaviour>();
        if (script?.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
        {
            shown.Add("button");
        }
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null && audio.played)
        {
            sounds.Add(go.name);
            audio.played = false;
        }
        if (shown.Count > 0)
        {
            view.AppendLine(path + ": " + string.Join(", ", shown));
        }
        foreach (Transform child in go.transform)
        {
            Describe(child.gameObject, path + "/", view, sounds);
        }
    }

    /// <summary>
    /// The view point (an object named *-view) that the main camera faces most nearly.
    /// </summary>
    public static string Faces()
    {
        Transform camera = GameObject.Find("Main Camera").transform;
        Vector3 forward = camera.forward;
        return SceneManager.GetActiveScene().GetRootGameObjects()
            .Where(go => go.name.EndsWith("-view"))
            .OrderByDescending(go =>
            {
                Vector3 d = go.transform.position - camera.position;
                return (forward.x * d.x + forward.y * d.y + forward.z * d.z) / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            })
            .First().name;
    }
}
