// The start: plays Unity's part for the game's scripts. Opens a scene (Main_Menu unless one is named),
// then reads one command a line and prints what the engine logged. See README for the commands.
using System;
using System.Linq;
using UnityEngine;

// Scenes must be registered before the first Load, which looks the name up in Engine.Scenes and
// only logs a failure for a name it lacks.
Scenes.Register();
Engine.Load(args.Length > 0 ? args[0] : "Main_Menu");
Print();
string line;
// The loop ends when a script calls Application.Quit, which sets Engine.Quit, or when input runs
// out and ReadLine gives null.
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    // A missing word or a bad number throws here and is printed by the catch below, so one bad
    // command leaves the loop running.
    float F(int i) => float.Parse(w[i]);
    try
    {
        switch (w[0])
        {
            case "mouse": Engine.Mouse = new Vector3(F(1), F(2), 0); break;
            case "down": Engine.Button = true; break;
            case "up": Engine.Button = false; break;
            // With no coordinates the touch is cleared, so Input.touchCount drops to 0.
            case "touch": Engine.Touch = w.Length > 2 ? new Vector2(F(1), F(2)) : null; break;
            case "move": Find(w[1]).transform.position = new Vector3(F(2), F(3), F(4)); break;
            case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
            // Engine.Run steps in frames of 0.02 s, with the count rounded, so run 1.5 is 75
            // frames.
            case "run": Engine.Run(F(1)); break;
            case "show": Show(Find(w[1]), ""); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }
    catch (Exception e) { Console.WriteLine(e.Message); }
    Print();
}

static void Print()
{
    foreach (var l in Engine.Log) Console.WriteLine(l);
    // Clearing the log means each print shows only the lines added since the last command.
    Engine.Log.Clear();
}

// GameObject.Find gives null when no object in Engine.objects has the name.
static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);

// An object, its components and, indented, its children.
static void Show(GameObject g, string indent)
{
    Console.WriteLine($"{indent}{g.name} at {g.transform.position}, rotation {g.transform.rotation}");
    foreach (var c in g.GetComponents<Component>())
    {
        if (c is GUITexture t) Console.WriteLine($"{indent}  GUITexture texture {t.texture}, enabled {t.enabled}");
        if (c is GUIText text) Console.WriteLine($"{indent}  GUIText color {text.color}");
        if (c is Renderer r) Console.WriteLine($"{indent}  Renderer material {r.material}, enabled {r.enabled}");
        if (c is MonoBehaviour)
            foreach (var f in c.GetType().GetFields())
                Console.WriteLine($"{indent}  {c.GetType().Name}.{f.Name} = {(f.GetValue(c) is Array a ? string.Join(", ", a.Cast<object>()) : f.GetValue(c))}");
    }
    foreach (Transform child in g.transform) Show(child.gameObject, indent + "  ");
}
