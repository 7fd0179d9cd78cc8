// The build's scenes, made in code as the editor would hold them, with the fields that the editor
// would wire. Missing art is a blank placeholder: an empty object or a plain material.
using System;
using System.Collections.Generic;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's objects in code, wiring script fields and button callbacks the way an editor
/// scene would hold them. Register hands each builder to SceneManager. When a load takes effect,
/// Engine.Load clears the old objects and timers, runs the builder, and only then sends Awake to
/// every object made, so all fields set here are in place before any script's Awake or Start. The
/// helpers at the end make, hide, paint and label objects. Car, Model and Prefabs turn built trees
/// into templates that stay out of the scene until Instantiate copies them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Each builder is a delegate that Engine.Load runs on every load, so reloading a scene
        // rebuilds it from nothing.
        SceneManager.Register("main menu", MainMenuScene);
        // The lambdas fix the level number, which Level uses to add the x-ray tools from level 2
        // on and to choose between the next-level and win menus.
        SceneManager.Register("level 1", () => Level(1));
        SceneManager.Register("level 2", () => Level(2));
        SceneManager.Register("level 3", () => Level(3));
        SceneManager.Register("tmp examples", TmpExamples, false);
    }

    static void MainMenuScene()
    {
        GameObject canvas = Make("Canvas");
        TutorialController tutorial = canvas.AddComponent<TutorialController>();
        GameObject menu = Make("menu", canvas);
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        GameObject pages = Make("tutorial", canvas);
        // The pages start hidden, and the tutorial and back buttons swap which of menu and pages
        // is active.
        pages.SetActive(false);
        Button("play", menu, mainMenu.PlayGame);
        Button("quit", menu, mainMenu.QuitGame);
        Button("tutorial", menu, () =>
        {
            pages.SetActive(true);
            menu.SetActive(false);
        });
        for (int i = 0; i < 3; i++)
        {
            // Fills slots 0 to 2 of the controller's pages, so that array must already hold at
            // least three entries. Each page is painted with a material of its own name, such as
            // page-2.
            tutorial.pages[i] = Paint(Make("page-" + (i + 1), pages), "page-" + (i + 1));
        }
        tutorial.nextButton = Button("next", pages, tutorial.Next);
        tutorial.previousButton = Button("previous", pages, tutorial.Previous);
        tutorial.backButton = Button("back", pages, () =>
        {
            pages.SetActive(false);
            menu.SetActive(true);
        });
    }

    static void Level(int level)
    {
        CameraRotater rotater = Make("Main Camera").AddComponent<CameraRotater>();
        rotater.gameObject.AddComponent<Xray>();
        rotater.target1 = Make("x-ray-view", null, new Vector3(-10f, 0f, 5f)).transform;
        // target2 and target4 are the same lane-view transform.
        rotater.target2 = rotater.target4 = Make("lane-view", null, new Vector3(0f, 0f, 10f)).transform;
        rotater.target3 = Make("documents-view", null, new Vector3(10f, 0f, 0f)).transform;
        // The camera sits at the origin, so lane-view's position is also its direction and the
        // camera starts facing lane-view. Faces scores lane-view (0, 0, 10) at 1, x-ray-view (-10,
        // 0, 5) at 5/√125 ≈ 0.45 and documents-view (10, 0, 0) at 0.
        rotater.transform.rotation = Quaternion.LookRotation(rotater.target2.position);

        GameObject buildings = Make("Buildings");
        gameController game = buildings.AddComponent<gameController>();
        CheckingDocuments documents = buildings.AddComponent<CheckingDocuments>();
        game.date = Text("date");
        documents.Tech = Text("tech");
        documents.Insurance = Text("insurance");
        game.green = new Material("green");
        game.red = new Material("red");
        game.scoreMat = new Material("score");
        // This renderer has no material, so the view shows the scoreboard only by the width that
        // Describe prints for this name.
        Make("scoreboard").AddComponent<Renderer>();
        foreach (string sound in new[] { "accept", "reject", "win", "lose", "pause", "enter", "horn" })
        {
            // The -source suffix keeps these names apart from the accept and reject buttons below,
            // since GameObject.Find returns the first active object with a given name.
            Make(sound + "-source").AddComponent<AudioSource>();
        }

        Make("accept").AddComponent<AcceptButton>();
        Make("reject").AddComponent<RejectButton>();
        GameObject documentsButton = Make("documents");
        documentsButton.AddComponent<DocumentsButton>();
        Text("docs-timer", documentsButton);
        Make("back-from-documents").AddComponent<GoBackFromDocuments>();
        // Level 1 has no x-ray button, scale or mass text.
        if (level > 1)
        {
            GameObject xrayButton = Make("x-ray");
            xrayButton.AddComponent<XrayButton>();
            Text("x-ray-timer", xrayButton);
            Make("back-from-x-ray").AddComponent<GoBackFromXray>();
            GameObject scale = Make("svarstykles");
            scale.AddComponent<svarstykles>();
            Text("text", scale);
            Text("mass");
        }

        PauseMenu pause = Make("pause").AddComponent<PauseMenu>();
        // Each menu is a hidden child of its script's object, so neither Find nor the view reaches
        // its buttons until the menu is activated.
        pause.pauseMenuUI = Menu("pause-menu", pause.gameObject);
        Button("resume", pause.pauseMenuUI, pause.Resume);
        Button("menu", pause.pauseMenuUI, pause.LoadMenu);
        Button("pause-quit", pause.pauseMenuUI, pause.QuitGame);
        RestartLevel restart = Make("restart").AddComponent<RestartLevel>();
        restart.restartMenuUI = Menu("restart-menu", restart.gameObject);
        Button("restart-level", restart.restartMenuUI, restart.LoadFirstLevel);
        Button("restart-quit", restart.restartMenuUI, restart.QuitGame);
        if (level < 3)
        {
            NextLevel next = Make("next-level").AddComponent<NextLevel>();
            next.newLevelMenuUI = Menu("next-level-menu", next.gameObject);
            Button("new-level", next.newLevelMenuUI, next.NewLevel);
        }
        else
        {
            WinMenu win = Make("win").AddComponent<WinMenu>();
            win.winMenuUI = Menu("win-menu", win.gameObject);
            Button("play-again", win.winMenuUI, win.LoadFirstLevel);
            Button("win-quit", win.winMenuUI, win.QuitGame);
        }

        // Each car model has its own spawn point and mass range.
        for (int i = 1; i <= 3; i++)
        {
            Make("car-" + i, null, new Vector3(-30f - 5f * i, 0f, 10f));
        }
        // Prefabs removes each car tree from the engine's objects, so only run-time copies are
        // found or updated. The list keeps the argument order.
        game.cars = Prefabs(Car("hatchback", 900, 1400), Car("van", 1800, 2600), Car("truck", 3500, 6000));
        AmbientTraffic traffic = Make("ambient-traffic", null, new Vector3(-30f, 0f, 20f)).AddComponent<AmbientTraffic>();
        traffic.cars = Prefabs(Model(Make("ambient-sedan")), Model(Make("ambient-bus")));
        foreach (GameObject ambientCar in traffic.cars)
        {
            // This Animator is added after Prefabs has taken the car out of the scene, but the
            // prefab still holds it, and Copy clones every component except the Transform.
            ambientCar.AddComponent<Animator>();
        }
    }

    /// <summary>
    /// TextMeshPro's examples, outside the game's build order.
    /// </summary>
    static void TmpExamples()
    {
        Make("benchmark").AddComponent<Benchmark03>();
        Benchmark03 legacy = Make("benchmark-legacy").AddComponent<Benchmark03>();
        legacy.SpawnType = 1;
        legacy.TheFont = new Font { material = new Material("font") };
        // This is the scene's only input field, so Player's type command reaches it and sends each
        // character through the phone-number validator.
        Make("phone").AddComponent<TMP_InputField>().inputValidator = new TMP_PhoneNumberValidator();
    }

    /// <summary>
    /// A car prefab: its clips car-accept and car-reject call AcceptCar and RejectCar at their end;
    /// "default1" is its x-ray model and "Cubes" holds the five places of contraband, all hidden.
    /// </summary>
    static GameObject Car(string name, int minMass, int maxMass)
    {
        GameObject car = Make(name);
        Animator animator = car.AddComponent<Animator>();
        // Playing one of these states schedules its event three scaled seconds later, and playing
        // another state first drops it.
        animator.events["car-accept"] = new AnimationEvent { functionName = "AcceptCar", time = 3f };
        animator.events["car-reject"] = new AnimationEvent { functionName = "RejectCar", time = 3f };
        AnnounceAnimation announce = car.AddComponent<AnnounceAnimation>();
        announce.min_mass = minMass;
        announce.max_mass = maxMass;
        // default1 is hidden, so its x-ray child is not active in the hierarchy and is neither
        // found nor shown until default1 is activated.
        Paint(Make("x-ray", Menu("default1", car)), "x-ray");
        GameObject cubes = Make("Cubes", car);
        for (int i = 1; i <= 5; i++)
        {
            // Each of cube-1 to cube-5 is hidden on its own, so each can be shown separately.
            Paint(Menu("cube-" + i, cubes), "contraband");
        }
        return Model(car);
    }

    /// <summary>
    /// The car's model, "default" → "changeColor" → parts whose colour the scripts set.
    /// </summary>
    static GameObject Model(GameObject car)
    {
        GameObject changeColor = Make("changeColor", Make("default", car));
        // Body and roof each get a new Material, so a colour set on one part leaves the other
        // unchanged.
        Paint(Make("body", changeColor), "paint");
        Paint(Make("roof", changeColor), "paint");
        return car;
    }

    /// <summary>
    /// Takes the prefabs out of the scene into a list.
    /// </summary>
    static List<GameObject> Prefabs(params GameObject[] prefabs)
    {
        foreach (GameObject prefab in prefabs)
        {
            // Engine.Prefab removes every object of the tree from the engine's list, not just the
            // root.
            Engine.Prefab(prefab);
        }
        return new List<GameObject>(prefabs);
    }

    static GameObject Make(string name, GameObject parent = null, Vector3 position = default)
    {
        GameObject go = new GameObject(name);
        // A null parent makes the object a scene root, which is where Show and Faces start
        // looking.
        go.transform.parent = parent?.transform;
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// An object that starts hidden, such as a menu.
    /// </summary>
    static GameObject Menu(string name, GameObject parent)
    {
        GameObject menu = Make(name, parent);
        menu.SetActive(false);
        return menu;
    }

    static TextMesh Text(string name, GameObject parent = null)
    {
        // For a TextMesh, AddComponent also adds a Renderer with no material, so the view lists
        // only the text, and only once it is not empty.
        return Make(name, parent).AddComponent<TextMesh>();
    }

    static GameObject Paint(GameObject go, string material)
    {
        // A new material starts white, so the view prints it as its name followed by (1, 1, 1).
        go.AddComponent<Renderer>().sharedMaterial = new Material(material);
        return go;
    }

    static GameObject Button(string name, GameObject parent, Action onClick)
    {
        GameObject button = Make(name, parent);
        // The view lists the object as a button because Click defines OnMouseDown, and Player's
        // click command sends that message.
        button.AddComponent<Click>().onClick = onClick;
        return button;
    }
}

/// <summary>
/// A menu button: a click calls the script method that the scene wires to it, as a UI button's
/// OnClick does.
/// </summary>
public class Click : MonoBehaviour
{
    /// <summary>
    /// Set by Button in the scene builder.
    /// </summary>
    public Action onClick;

    void OnMouseDown()
    {
        // Runs the wired action at once, inside the click command. Player.Run steps one frame only
        // after it returns.
        onClick();
    }
}
