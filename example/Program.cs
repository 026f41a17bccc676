// The start: Unity's host part for the game on the stand-in engine. It builds the scenes, then plays the
// commands typed one a line, at 60 frames a second of game time. Arguments: the first scene (by default
// the intro) and a seed for Random.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    static readonly KeyCode[] none = new KeyCode[0];

    public static void Main(string[] args)
    {
        Scenes.Register();
        if (args.Length > 1) UnityEngine.Random.InitState(int.Parse(args[1]));
        Engine.Load(args.Length > 0 ? args[0] : "Arasuzi");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "frames" when words.Length > 1 && int.TryParse(words[1], out var count) && words.Skip(2).All(Enum.GetNames<KeyCode>().Contains):
                var keys = words.Skip(2).Select(Enum.Parse<KeyCode>).ToArray();
                for (int i = 0; i < count; i++) Frame(keys, i == 0 ? keys : none, false);
                return;
            case "mouse":
                Frame(none, none, true);
                return;
            case "button" when words.Length == 3 && Click(words[1], words[2]):
                return;
            case "show":
                Show();
                return;
        }
        Console.WriteLine("not a command: " + line + " (frames N [KEY ...], mouse, button OBJECT METHOD, show)");
    }

    static void Frame(KeyCode[] held, KeyCode[] down, bool mouse, Action click = null)
    {
        Input.held.Clear();
        Input.held.UnionWith(held);
        Input.down.Clear();
        Input.down.UnionWith(down);
        Input.mouseDown = mouse;
        Engine.Frame(click);
    }

    /// <summary>
    /// What a UI Button's OnClick does in a frame: calls the public method on the component of the live object that has it.
    /// </summary>
    static bool Click(string name, string method)
    {
        var script = Engine.Find(name)?.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (script == null) return false;
        Frame(none, none, false, () => script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null));
        return true;
    }

    static void Show()
    {
        Console.WriteLine(Engine.Scene);
        foreach (var o in Engine.Objects)
        {
            var art = o.GetComponent<SpriteRenderer>();
            var text = o.GetComponent<TextMesh>();
            Console.WriteLine(o.name + " " + o.transform.position + (art == null ? "" : " " + art.color + " " + art.sprite?.name)
                + (text == null ? "" : " \"" + text.text.Replace("\n", "\\n") + "\""));
        }
    }
}
