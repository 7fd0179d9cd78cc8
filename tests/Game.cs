using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the player's scenes as a user does, and reads what the scripts hold.
/// </summary>
public static class Game
{
    public static bool quit;

    static Game()
    {
        Application.quitting += () => quit = true;
    }

    public static void Play(string scene, params string[] commands)
    {
        quit = false;
        Player.Start(scene);
        Run(commands);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Run(command);
        }
    }

    public static string Scene => SceneManager.GetActiveScene().name;
    public static gameController Controller => GameObject.Find("Buildings").GetComponent<gameController>();
    public static CheckingDocuments Documents => GameObject.Find("Buildings").GetComponent<CheckingDocuments>();
    public static AnnounceAnimation Car => Controller.currentCar.GetComponent<AnnounceAnimation>();
    public static string CarState => Controller.currentCar.GetComponent<Animator>().state;

    /// <summary>
    /// Gives the current car that many units of contraband.
    /// </summary>
    public static void Contraband(int units)
    {
        typeof(AnnounceAnimation).GetField("contraband", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Car, units);
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }

    /// <summary>
    /// Whether the sound was played since the last look.
    /// </summary>
    public static bool Played(string name)
    {
        AudioSource source = GameObject.Find(name).GetComponent<AudioSource>();
        bool played = source.played;
        source.played = false;
        return played;
    }

    /// <summary>
    /// Those of the names whose objects are active.
    /// </summary>
    public static string Visible(params string[] names)
    {
        return string.Join(" ", names.Where(name => GameObject.Find(name) != null));
    }
}
