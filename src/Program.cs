/*
 * The game's start: builds the scene and reads typed commands, one a line, in place of touches,
 * until `quit` or the end of input. Every command but `show` runs at least one frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    static GameObject dragged;

    public static void Main(string[] args)
    {
        SceneBuilder.Build();
        // The first frame puts up the launch screen before the first command is read.
        Engine.Step();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Execute(line);
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click": Click(argument); break;
            case "press": Press(argument); break;
            case "move": Move(words); break;
            case "release": Release(); break;
            case "key":
                if (argument != "escape") { Engine.Print("unknown key: " + argument); return; }
                Engine.PressKey(KeyCode.Escape);
                Engine.Step();
                break;
            case "wait":
                float seconds;
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Engine.Print("wait takes seconds"); return; }
                Engine.Run(seconds);
                break;
            case "show":
                Show(argument);
                break;
            default:
                Engine.Print("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>The object at a path of names from a scene root, or null.</summary>
    public static GameObject Find(string path)
    {
        if (path == null) return null;
        string[] names = path.Split('/');
        Transform found = Pick(Engine.Roots.Select(r => r.transform), names[0]);
        for (int i = 1; i < names.Length && found != null; i++)
            found = Pick(Enumerable.Range(0, found.childCount).Select(found.GetChild), names[i]);
        return found == null ? null : found.gameObject;
    }

    static Transform Pick(System.Collections.Generic.IEnumerable<Transform> candidates, string name)
    {
        Transform[] named = candidates.Where(t => t.name == name).ToArray();
        return named.FirstOrDefault(t => t.gameObject.activeInHierarchy) ?? named.FirstOrDefault();
    }

    static GameObject FindActive(string path)
    {
        GameObject go = Find(path);
        if (go == null) Engine.Print("no object at " + path);
        else if (!go.activeInHierarchy) { Engine.Print(path + " is not active"); go = null; }
        return go;
    }

    static void Click(string path)
    {
        GameObject go = FindActive(path);
        if (go == null) return;
        Button button = go.GetComponent<Button>();
        if (button == null) { Engine.Print(path + " is no button"); return; }
        if (!button.enabled) { Engine.Print(path + " is off"); return; }
        Engine.pointer = go.transform.position;
        Engine.Call(() => button.onClick.Invoke());
        Engine.Step();
    }

    static T Handler<T>(GameObject go) where T : class
    {
        T handler = go == null || !go.activeInHierarchy ? null : go.GetComponent<T>();
        Behaviour behaviour = handler as Behaviour;
        return behaviour != null && behaviour.enabled ? handler : null;
    }

    static void Press(string path)
    {
        GameObject go = FindActive(path);
        if (go == null) return;
        dragged = go;
        Engine.pointer = go.transform.position;
        IBeginDragHandler handler = Handler<IBeginDragHandler>(go);
        if (handler == null) Engine.Print(path + " does not drag");
        else Engine.Call(() => handler.OnBeginDrag(new PointerEventData()));
        Engine.Step();
    }

    static void Move(string[] words)
    {
        float x, y;
        if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            Engine.pointer = new Vector3(x, y, 0);
        else
        {
            GameObject target = words.Length == 2 ? Find(words[1]) : null;
            if (target == null) { Engine.Print("move takes x y or a path to an object"); return; }
            Engine.pointer = target.transform.position;
        }
        IDragHandler handler = Handler<IDragHandler>(dragged);
        if (handler != null) Engine.Call(() => handler.OnDrag(new PointerEventData()));
        Engine.Step();
    }

    static void Release()
    {
        IEndDragHandler handler = Handler<IEndDragHandler>(dragged);
        if (handler != null) Engine.Call(() => handler.OnEndDrag(new PointerEventData()));
        dragged = null;
        Engine.Step();
    }

    static void Show(string path)
    {
        if (path == null)
        {
            foreach (GameObject root in Engine.Roots.ToArray()) Show(root, 0);
            return;
        }
        GameObject go = Find(path);
        if (go == null) Engine.Print("no object at " + path);
        else Show(go, 0);
    }

    static void Show(GameObject go, int depth)
    {
        if (!go.activeInHierarchy) return;
        StringBuilder line = new StringBuilder(new string(' ', depth * 2) + go.name);
        Image image = go.GetComponent<Image>();
        if (image != null && image.sprite != null) line.Append(" sprite=" + image.sprite.name);
        if (image != null && image.color.a < 1f) line.Append(" alpha=" + Number(image.color.a));
        if (image != null && image.fillAmount < 1f) line.Append(" fill=" + Number(image.fillAmount));
        Text text = go.GetComponent<Text>();
        if (text != null) line.Append(" text=\"" + text.text + "\"");
        Vector3 scale = go.transform.localScale;
        if (scale != Vector3.one) line.Append(" scale=" + (scale.x == scale.y ? Number(scale.x) : "(" + Number(scale.x) + "," + Number(scale.y) + ")"));
        if (go.transform.eulerAngles.z != 0f) line.Append(" rotation=" + Number(go.transform.eulerAngles.z));
        Vector3 at = go.transform.position;
        line.Append(" at (" + Number(at.x) + "," + Number(at.y) + ")");
        if (go.tag != "Untagged") line.Append(" tag=" + go.tag);
        Behaviour button = go.GetComponent<Button>(), drag = go.GetComponent<IDragHandler>() as Behaviour;
        if ((button != null && !button.enabled) || (drag != null && !drag.enabled)) line.Append(" off");
        Engine.Print(line.ToString());
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }

    static string Number(float value)
    {
        // Adding zero turns a rounded negative zero into zero, so that "-0" is never printed.
        return (Math.Round(value, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);
    }
}
