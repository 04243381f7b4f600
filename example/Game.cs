// The example: does the engine's part for the game's scripts. It builds the scenes as the editor
// would (art is left out), then reads standard input one frame a line: the keys held (A D W Space
// E Q F Mouse0 Mouse1), "x,y" to put the mouse at that screen pixel, "*N" to run the line for N
// frames; "show" prints the screen. At the end of the input it prints the screen once more.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Play(Console.In, Console.Out);
    }

    /// <summary>
    /// Each line becomes frames calls to Engine.Frame with the same keys. Frame compares each
    /// frame's keys with the previous frame's, so a key held over "D *10" is newly down only in the
    /// first of those frames. An empty line runs one frame with no key held.
    /// </summary>
    public static void Play(TextReader input, TextWriter output)
    {
        Engine.Scenes["boot"] = () => new GameObject("boot").AddComponent<starter>();
        Engine.Scenes["startscreen"] = () => new GameObject("title").AddComponent<keyhandler>();
        Engine.Scenes["TheGame"] = BuildGame;
        // This is the screen centre: Camera.ScreenToWorldPoint maps (400, 300) to the camera's own
        // x and y.
        Input.mousePosition = new Vector3(400, 300, 0);
        Engine.Load("boot");
        for (string line; (line = input.ReadLine()) != null;)
        {
            if (line.Trim() == "show")
            {
                Show(output);
                continue;
            }
            var keys = new List<KeyCode>();
            int frames = 1;
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Words are checked in this order. "*N" sets the frame count; the last one wins,
                // and "*0" runs no frame. A word with exactly one comma is a mouse position.
                // Anything else must name a KeyCode exactly, so "1,2,3", which splits into three
                // parts, is reported as an unknown key.
                string[] xy = word.Split(',');
                if (word.StartsWith("*"))
                    frames = int.Parse(word.Substring(1));
                else if (xy.Length == 2)
                    Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                else if (Enum.TryParse(word, out KeyCode key))
                    keys.Add(key);
                else
                    output.WriteLine("unknown key " + word);
            }
            for (int i = 0; i < frames; i++)
                Engine.Frame(keys.ToArray());
        }
        Show(output);
    }

    /// <summary>
    /// Every object made here joins Engine.Objects through the GameObject constructor. The scripts
    /// are wired to each other through public fields and get Start on the next frame.
    /// </summary>
    static void BuildGame()
    {
        GameObject player = Make("player", 0, 0, null, "player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        // handlekeys reads the input before movement acts on it in the same frame.
        handlekeys keys = player.AddComponent<handlekeys>();
        movement move = player.AddComponent<movement>();
        move.player = body;
        keys.player = move;

        // The feet span y -0.6 to -0.4, and the ground is centred at -1 with half-height 0.5.
        // Since |-0.5 + 1| = 0.5 < 0.1 + 0.5, the feet meet the ground while the player stands at
        // y 0. They count under the player's body, which is found through the parent.
        GameObject feet = Make("groundcheck", 0, -0.5f, player.transform);
        Box(feet, 0.8f, 0.2f, true);
        move.onf = feet.AddComponent<groundcheck>();
        // The circle counts as a 2×2 square, so a 0.5-wide collectable is in reach while the x
        // distance is below 1 + 0.25 = 1.25.
        GameObject reach = Make("collector", 0, 0, player.transform);
        CircleCollider2D circle = reach.AddComponent<CircleCollider2D>();
        circle.isTrigger = true;
        circle.radius = 1;
        move.collect = reach.AddComponent<collector>();
        GameObject sprite = Make("sprite", 0, 0, player.transform);
        sprite.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        move.spritedir = sprite.transform;
        move.anim = sprite.AddComponent<Animation>();
        GameObject hand = Make("hand", 0.4f, 0, player.transform);

        GameObject camera = Make("camera", 0, 0, null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<cameramovement>().player = player.transform;
        Box(Make("ground", 0, -1, null, "ground"), 40, 1, false);
        for (int x = 3; x <= 5; x++)
            Box(Make("collectable", x, -0.25f, null, "collectable"), 0.5f, 0.5f, true);
        // The zone has no body, so only colliders under a body can meet it. The player's 1×1 box
        // does so once its x is below -6 + 1 + 0.5 = -4.5.
        GameObject zone = Make("deathzone", -6, 0);
        Box(zone, 2, 2, true);
        zone.AddComponent<death>();
        move.Ptext = Make("counter", 0, 0).AddComponent<Text>();
        move.image = Make("aim", 0, 0).AddComponent<RectTransform>();

        GameObject prongTemplate = Make("prong", 0, 0);
        prongTemplate.AddComponent<Rigidbody2D>();
        Box(prongTemplate, 0.5f, 0.1f, true);
        prongTemplate.AddComponent<prong>();
        // The template is inactive, so the engine never starts it, moves it or tests it for
        // triggers.
        prongTemplate.SetActive(false);
        move.throwable = prongTemplate;
        GameObject hook = Make("hook", 0, 0);
        hook.AddComponent<Rigidbody2D>();
        hook.AddComponent<DistanceJoint2D>().distance = 5;
        hook.AddComponent<LineRenderer>();
        hook.AddComponent<hook_init>().hand = hand;
        move.hookobj = hook;
        Make("hookkeeper", 0, 0).AddComponent<disabler>().hook = hook;
    }

    /// <summary>
    /// The parent is set before the position because the position setter stores an offset from the
    /// parent. That makes x and y world coordinates: feet at (0, -0.5) under a player at the origin
    /// get offset (0, -0.5).
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static void Box(GameObject o, float width, float height, bool trigger)
    {
        BoxCollider2D box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// Prints active objects in creation order, one line each. Rotation appears only when it is not
    /// zero, and scale only when x is not 1. Then each component follows in the order added, with
    /// unlisted kinds shown by type name.
    /// </summary>
    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + Engine.Scene);
        foreach (GameObject o in Engine.Objects)
        {
            if (!o.activeInHierarchy)
                continue;
            Transform t = o.transform;
            string line = o.name + " at " + V(t.position);
            if (t.eulerAngles.z != 0)
                line += " turned " + N(t.eulerAngles.z);
            if (t.localScale.x != 1)
                line += " scale " + N(t.localScale.x);
            foreach (Component c in o.components)
                line += c switch
                {
                    Transform => "",
                    Rigidbody2D b => " velocity " + V(b.velocity) + " " + b.constraints,
                    Collider2D k => k.isTrigger ? " trigger" : " solid",
                    Animation a => " clip " + a.playing,
                    Text text => " text " + text.text,
                    DistanceJoint2D j => " rope " + (j.enabled ? "on " : "off ") + N(j.distance),
                    LineRenderer l => l.positionCount == 2 ? " line " + V(l.GetPosition(0)) + "-" + V(l.GetPosition(1)) : "",
                    _ => " " + c.GetType().Name,
                };
            output.WriteLine(line);
        }
    }

    /// <summary>
    /// N prints up to two decimals with a dot, so 1.234 gives 1.23. V drops a zero z, so the ground
    /// prints (0, -1) and the camera (0, 0, -10).
    /// </summary>
    static string N(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    static string V(Vector3 v) => "(" + N(v.x) + ", " + N(v.y) + (v.z == 0 ? ")" : ", " + N(v.z) + ")");
}
