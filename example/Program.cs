// The host's part: builds the game's scenes in code, reads typed commands, runs frames and
// prints what the game does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Console host over the stub engine: every scene is a builder method here, and each typed command
/// feeds input to the engine and advances it by frames.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start(0);
        string line;
        // Stops when input ends, as ReadLine then gives null, or when Engine.quit is set, as
        // Application.Quit does.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>
    /// Scene indexes follow the order added: 0 Splash, 1 Menu, 2 LevelSelection, 3 to 12 Scene1 to
    /// Scene10, 13 Credits and 14 Settings, so Start(6) boots Scene4.
    /// </summary>
    public static void Start(int scene)
    {
        // Filled only on the first call, so a later Start, as each test makes, keeps the same
        // indexes instead of appending a second copy of the list.
        if (Engine.scenes.Count == 0)
        {
            Engine.scenes.Add(("Splash", Splash));
            Engine.scenes.Add(("Menu", Menu));
            Engine.scenes.Add(("LevelSelection", LevelSelection));
            for (int n = 1; n <= 10; n++)
            {
                // A copy for each pass: the lambdas would otherwise share the one loop variable
                // and all build Level(11).
                int level = n;
                Engine.scenes.Add(("Scene" + n, () => Level(level)));
            }
            // Credits reuses the menu music builder, so that scene holds only the music object.
            Engine.scenes.Add(("Credits", MenuSound));
            Engine.scenes.Add(("Settings", Settings));
        }
        Engine.Boot(scene);
    }

    /// <summary>
    /// Commands that set input, send a message or move the bike end in one frame, so scripts see
    /// the input in that frame before Input.Clear drops it; wait runs its own frames, while show, a
    /// blank line and an unknown word run none. A command missing an argument throws from the words
    /// index.
    /// </summary>
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "wait":
                // Seconds become whole 0.02-second frames, rounded: wait 1 gives 50 frames and
                // wait 0.02 gives one.
                for (int i = (int)Math.Round(Number(words[1]) / Engine.step); i > 0; i--)
                    Engine.Frame();
                return;
            case "mouse":
                // Screen pixels; the stub camera maps (400, 240) to its own position, at 48 pixels
                // to a unit.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "down":
            case "up":
                Input.SetMouseButton(words[0] == "down");
                break;
            case "key":
                // The name must be a KeyCode member, Space or Escape, or Enum.Parse throws.
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                // Runs the named method on every script of the first active object with that name,
                // as in click Menu Play; an inactive or absent object only prints a line.
                Active(words[1])?.SendMessage(words[2]);
                break;
            case "touch":
                var other = Active(words[1]);
                if (other != null)
                    Active("Bike")?.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
                break;
            case "push":
                var bike = Active("Bike");
                if (bike != null)
                    bike.GetComponent<Rigidbody2D>().velocity = new Vector2(Number(words[1]), Number(words[2]));
                break;
            case "show":
                Show(words[1]);
                return;
            default:
                Console.WriteLine("Unknown command: " + line);
                return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// Invariant culture, so 0.5 parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Active(string name)
    {
        var go = GameObject.Find(name);
        if (go == null)
            Console.WriteLine("No active object " + name);
        return go;
    }

    /// <summary>
    /// Lists every object of that name, inactive ones too, then each component's public instance
    /// fields and properties, leaving out those that Component or Object declare.
    /// </summary>
    static void Show(string name)
    {
        var found = Engine.objects.Where(o => o.name == name).ToList();
        if (found.Count == 0)
            Console.WriteLine("No object " + name);
        foreach (var go in found)
        {
            Console.WriteLine(go.name + (go.activeSelf ? " (active)" : " (inactive)") + " tag " + go.tag);
            foreach (var component in go.GetComponents<Component>())
            {
                Console.WriteLine("  " + component.GetType().Name);
                foreach (var member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(UnityEngine.Object))
                        continue;
                    if (member is FieldInfo field)
                        Console.WriteLine("    " + field.Name + " = " + Text(field.GetValue(component)));
                    else if (member is PropertyInfo property)
                        Console.WriteLine("    " + property.Name + " = " + Text(property.GetValue(component)));
                }
            }
        }
    }

    static string Text(object value)
    {
        if (value is Array array)
            return "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]";
        // The overloaded == makes a destroyed object equal null, so it prints null rather than its
        // name; arrays print element by element, as in [Waypoint1, Waypoint2].
        return value == null || value is UnityEngine.Object o && o == null ? "null" : value.ToString();
    }

    /// <summary>
    /// The GameObject constructor registers the object in Engine.objects, so it belongs to the
    /// scene being built.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    // A prefab: an object kept out of the scene, for Instantiate to copy.
    static GameObject Prefab(string name)
    {
        var go = Make(name);
        // Outside Engine.objects its scripts get no Awake, Start or Update, and Find cannot see
        // it; each copy is registered by its own constructor.
        Engine.objects.Remove(go);
        return go;
    }

    static void Splash()
    {
        var logo = Make("Logo");
        logo.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        Make("Splash").AddComponent<logofading>().image = logo;
    }

    static void MenuSound()
    {
        var music = Make("MenuSound", tag: "music");
        music.AddComponent<AudioSource>();
        music.AddComponent<menusound>();
    }

    static void Menu()
    {
        MenuSound();
        var menu = Make("Menu");
        menu.AddComponent<menuscript>();
        var click = menu.AddComponent<buttonsound>();
        click.source = menu.AddComponent<AudioSource>();
        click.sound = new AudioClip { name = "click" };
    }

    static void LevelSelection()
    {
        MenuSound();
        var selector = Make("LevelSelection").AddComponent<LevelSelector>();
        selector.unlocked = new Sprite { name = "unlocked" };
        // Nine buttons, Level2 to Level10 at x 1 to 9, and nine sticks between them at x 0.5 to
        // 8.5; all start locked.
        selector.LevelButtons = new Button[9];
        selector.Sticks = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            selector.LevelButtons[i] = Make("Level" + (i + 2), i + 1).AddComponent<Button>();
            selector.LevelButtons[i].interactable = false;
            selector.Sticks[i] = Make("Stick" + (i + 1), i + 0.5f);
            selector.Sticks[i].AddComponent<SpriteRenderer>().sprite = new Sprite { name = "locked" };
        }
    }

    static void Settings()
    {
        MenuSound();
        var settings = Make("Settings");
        settings.AddComponent<AudioSource>();
        var shock = Make("Shock");
        shock.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "shock" };
        shock.AddComponent<BoxCollider2D>();
        settings.AddComponent<Electro>().shock = shock;
    }

    /// <summary>
    /// n only moves the goal: in Scene4 the flag stands at x 16 and End at x 18, and levels 1 to 3
    /// add a tutorial.
    /// </summary>
    static void Level(int n)
    {
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        var music = Make("LevelMusic", tag: "bg");
        music.AddComponent<AudioSource>();
        music.AddComponent<BGtheme>();
        Make("Platform");

        var bike = Make("Bike", -2, 1);
        bike.AddComponent<Rigidbody2D>();
        var changer = bike.AddComponent<LevelChanger>();
        changer.left = Make("LeftWheel", -2.5f, 0.5f);
        changer.right = Make("RightWheel", -1.5f, 0.5f);
        changer.end = Make("End", 10 + 2 * n);
        changer.destroyed = Prefab("Debris");
        Make("Flag", 8 + 2 * n, 1, "FLAG").AddComponent<BoxCollider2D>();
        Make("Spike", 5, 0, "SPIKE").AddComponent<BoxCollider2D>();

        // The script's fields point at the prefab's own components, which Instantiate redirects to
        // each clone's.
        var line = Prefab("Line");
        var script = line.AddComponent<LineScript>();
        script.line = line.AddComponent<LineRenderer>();
        script.col = line.AddComponent<EdgeCollider2D>();

        var game = Make("Game");
        game.AddComponent<AudioSource>();
        var starter = game.AddComponent<GameStarter>();
        starter.mycam = camera.AddComponent<Camera>();
        starter.player = bike;
        starter.lineprefab = line;
        starter.clip = new AudioClip { name = "crash" };
        var pause = Make("PauseButton");
        // Panel first, then the pause button; the tests expect pausing to show the panel and hide
        // the button.
        starter.pausemenu = new[] { Make("PausePanel"), pause };

        var rotater = Make("Rotater").AddComponent<Rotaters>();
        rotater.sq = Make("Square", 3, 3).transform;
        rotater.rect = Make("Rectangle", 4, 3).transform;
        var floating = Make("FloatingRect").AddComponent<floatingrectangle>();
        floating.PP = new[] { Make("Waypoint1", 5, 2).transform, Make("Waypoint2", 8, 2).transform };
        floating.SPD = 2;

        if (n <= 3)
        {
            var help = Make("Tutorial").AddComponent<tutorial>();
            help.Tile = Make("TutorialTile");
            help.pause = pause;
        }
    }
}
