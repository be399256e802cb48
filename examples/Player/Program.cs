// The host's frame loop and commands: starts the game on the engine stand-in, runs frames on its simulated clock and
// executes the commands read on standard input (wait, drag, tap, click, hold, show, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const float FrameTime = 1f / 30;

    // The first argument, when given, names the scene to start instead of the consent scene.
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : Scenes.Consent);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Execute(line, Console.Out)) break;
        }
    }

    // A launch of the game: a fresh engine (the save folder stays), the scenes registered and the consent scene (or
    // the one named) loaded, as Unity loads the first scene of the build.
    public static void Start(string scene = Scenes.Consent)
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Step();
    }

    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) Engine.Step(FrameTime);
    }

    public static void Wait(float seconds) => Step(Mathf.RoundToInt(seconds / FrameTime));

    // Runs one command line; returns false on quit.
    public static bool Execute(string commandLine, TextWriter output)
    {
        var words = commandLine.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "wait": Wait(F(1)); break;
                case "tap": Touch(new Vector2(F(1), F(2)), new Vector2(F(1), F(2)), 0); break;
                case "drag": Touch(new Vector2(F(1), F(2)), new Vector2(F(3), F(4)), 4); break;
                case "click": Press(commandLine.Trim().Substring(5).Trim(), 0, output); break;
                case "hold": Press(string.Join(" ", words.Skip(1).Take(words.Length - 2)), F(words.Length - 1), output); break;
                case "show": Show(output); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("error: " + string.Join("\n  ", e.ToString().Split('\n').Take(2)));
        }
        return true;
    }

    // Press, moves and release in world units, one frame per phase, each point turned into a screen point by the camera.
    static void Touch(Vector2 from, Vector2 to, int moves)
    {
        Feed(from, TouchPhase.Began);
        for (int i = 1; i <= moves; i++) Feed(Vector2.Lerp(from, to, (float)i / moves), TouchPhase.Moved);
        Feed(to, TouchPhase.Ended);
    }

    static void Feed(Vector2 world, TouchPhase phase)
    {
        Input.Feed(Camera.main.WorldToScreenPoint(new Vector3(world.x, world.y, 0)), phase);
        Step();
    }

    // Clicks the n-th active object named so (or showing that text): its Button, else its pointer handlers (down,
    // up, with frames run for the seconds held between them); the nearest such component in the object, its parent
    // or its grandparent counts. One frame follows.
    static void Press(string target, float seconds, TextWriter output)
    {
        var objects = Roots().SelectMany(Tree).ToList();
        string name = target;
        int n = 1, space = target.LastIndexOf(' ');
        if (!objects.Any(g => Named(g, target)) && space > 0 && int.TryParse(target.Substring(space + 1), out n)) name = target.Substring(0, space);
        var hit = objects.Where(g => Named(g, name)).Skip(n - 1).FirstOrDefault();
        var t = hit?.transform;
        for (int up = 0; t != null && up < 3; up++, t = t.parent)
            foreach (var g in Tree(t.gameObject))
                if (Press(g, seconds)) { Step(); return; }
        output.WriteLine("nothing to click: " + target);
    }

    static bool Named(GameObject g, string name) => g.name == name || g.GetComponent<Text>() != null && g.GetComponent<Text>().text.Trim() == name;

    static bool Press(GameObject g, float seconds)
    {
        var button = g.GetComponent<Button>();
        if (button != null) { button.onClick.Invoke(); return true; }
        var handlers = g.GetComponents<Component>().Where(c => c is IPointerDownHandler || c is IPointerUpHandler).ToList();
        if (handlers.Count == 0) return false;
        var data = new PointerEventData(EventSystem.current);
        foreach (var h in handlers.OfType<IPointerDownHandler>()) h.OnPointerDown(data);
        Wait(seconds);
        foreach (var h in handlers.OfType<IPointerUpHandler>()) h.OnPointerUp(data);
        return true;
    }

    static bool Clickable(GameObject g) => g.GetComponent<Button>() != null || g.GetComponents<Component>().Any(c => c is IPointerDownHandler);

    static IEnumerable<GameObject> Roots() => Resources.FindObjectsOfTypeAll<GameObject>()
        .Where(g => g.transform.parent == null && g.activeInHierarchy).OrderBy(g => g.GetInstanceID());

    static IEnumerable<GameObject> Tree(GameObject g) =>
        new[] { g }.Concat(Children(g.transform).SelectMany(c => Tree(c.gameObject)));

    static IEnumerable<Transform> Children(Transform t) =>
        Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeInHierarchy);

    // Prints the screen: every active object that shows something (text, image, sprite, line, button), by hierarchy;
    // an object whose shown children are all leaves gets them on its own line in brackets.
    public static void Show(TextWriter output)
    {
        foreach (var root in Roots()) Print(root.transform, 0, output);
    }

    static bool Visible(GameObject g) => g.GetComponent<Text>() != null || g.GetComponent<Image>() != null ||
        g.GetComponent<SpriteRenderer>() != null || g.GetComponent<LineRenderer>() != null || Clickable(g);

    static bool Shown(Transform t) => Visible(t.gameObject) || Children(t).Any(Shown);

    static void Print(Transform t, int depth, TextWriter output)
    {
        if (!Shown(t)) return;
        var kids = Children(t).Where(Shown).ToList();
        string line = new string(' ', 2 * depth) + Describe(t);
        if (kids.Count > 0 && kids.Count <= 4 && kids.All(k => !Children(k).Any(Shown)))
        {
            output.WriteLine(line + " [" + string.Join(" | ", kids.Select(Describe)) + "]");
            return;
        }
        output.WriteLine(line);
        foreach (var k in kids) Print(k, depth + 1, output);
    }

    // name, * when clickable, "text", <sprite>, a=alpha below 1, rot=angle, flip=xyXY (sprite x/y, transform X/Y),
    // masked (shown only inside the map's mask), line points, and for world objects (not UI) the position when it
    // differs from the parent's.
    static string Describe(Transform t)
    {
        var g = t.gameObject;
        string s = g.name + (Clickable(g) ? "*" : "");
        var text = g.GetComponent<Text>();
        var image = g.GetComponent<Image>();
        var sprite = g.GetComponent<SpriteRenderer>();
        var line = g.GetComponent<LineRenderer>();
        if (text != null) s += " \"" + text.text.Replace("\n", "\\n") + "\"";
        var shown = image != null ? image.sprite : sprite != null ? sprite.sprite : null;
        if (shown != null) s += " <" + (string.IsNullOrEmpty(shown.name) ? "image" : shown.name) + ">";
        var color = image != null ? image.color : sprite != null ? sprite.color : text != null ? text.color : Color.white;
        if (color.a < 0.995f) s += " a=" + N(color.a);
        float z = (t.eulerAngles.z % 360 + 360) % 360;
        if (sprite != null && z > 0.5f && z < 359.5f) s += " rot=" + N(z);
        string flips = sprite == null ? "" : (sprite.flipX ? "x" : "") + (sprite.flipY ? "y" : "") + (t.localScale.x < 0 ? "X" : "") + (t.localScale.y < 0 ? "Y" : "");
        if (flips != "") s += " flip=" + flips;
        if (sprite != null && sprite.maskInteraction != SpriteMaskInteraction.None) s += " masked";
        if (line != null) s += " line " + string.Join("-", Enumerable.Range(0, line.positionCount)
            .Select(i => P(line.useWorldSpace ? line.GetPosition(i) : t.TransformPoint(line.GetPosition(i)))));
        Vector3 p = t.position, q = t.parent != null ? t.parent.position : Vector3.zero;
        if (!(t is RectTransform) && (Mathf.Abs(p.x - q.x) > 0.005f || Mathf.Abs(p.y - q.y) > 0.005f)) s += " " + P(p);
        return s;
    }

    static string N(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    static string P(Vector3 p) => "(" + N(p.x) + ", " + N(p.y) + ")";
}
