// Plays the Unity engine's part on the stand-in in stubs/ through one game, printing what happens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

var started = new HashSet<GameObject>();
var seen = new List<GameObject>();

// Prefabs, made before the first scene load, which takes them out of the scene.
var result = new GameObject("Result", typeof(ResultSpawn));
result.GetComponent<ResultSpawn>().text = new GameObject("Text");
var ice = At("Ice", typeof(Main), 0, 0);
ice.GetComponent<Main>().results = new[] { result };
var merged = new GameObject("Merged");
SceneManager.LoadScene(0);

Load();
Drag("Level 2", 1800, 1000, _ => SceneManager.pending != null);
Load();
Merge("Capsule", "Square");
GameObject.Find("Menu button").GetComponent<Menu>().Menus();
Load();
Drag("Level 1", 1800, 1000, _ => SceneManager.pending != null);
Load();
GameObject.Find("Fridge").GetComponent<Level1Fridge>().fridge();
Report();
Merge("Ice(Clone)", "Plane");
int steps = 0;
while (SceneManager.pending == null) { Step(); steps++; }
Console.WriteLine($"the result returned to the menu after {steps} fixed steps");
Load();
Drag("Escape", 1800, 1000, _ => Application.quitting);
Console.WriteLine("quit");

GameObject At(string name, Type script, float x, float y)
{
    var g = new GameObject(name, typeof(Rigidbody2D), script);
    g.transform.position = new Vector3(x, y, 0);
    return g;
}

void Load()
{
    int scene = SceneManager.pending.Value;
    SceneManager.pending = null;
    Console.WriteLine($"scene {scene} loaded");
    if (scene == 0)
    {
        new GameObject("Arrow", typeof(Arrow));
        foreach (var (name, x) in new[] { ("Level 1", 3), ("Level 2", 6), ("Escape", 9) }) At(name, typeof(Levels), x, 5);
    }
    if (scene == 1)
    {
        new GameObject("Fridge", typeof(Level1Fridge)).GetComponent<Level1Fridge>().ice = ice;
        At("Plane", typeof(Main), 12, 3);
    }
    if (scene == 2)
    {
        At("Capsule", typeof(Main), 4, 3).GetComponent<Main>().results = new[] { merged };
        At("Square", typeof(Main), 12, 3);
        new GameObject("Menu button", typeof(Menu));
    }
    Starts();
    seen = GameObject.live.ToList();
    var arrow = GameObject.Find("Arrow");
    if (arrow != null) Console.WriteLine($"arrow scale {arrow.transform.localScale}");
}

void Starts()
{
    foreach (var g in GameObject.live.ToArray())
        if (started.Add(g)) g.SendMessage("Start");
}

void Step()
{
    foreach (var g in GameObject.live.ToArray()) g.SendMessage("FixedUpdate");
    Report();
}

// Starts new objects, then prints what was spawned or destroyed since the last report.
void Report()
{
    if (SceneManager.pending != null) return;
    Starts();
    foreach (var g in GameObject.live.Except(seen)) Console.WriteLine($"{g.name} spawned at {g.transform.position}");
    foreach (var g in seen.Except(GameObject.live)) Console.WriteLine($"{g.name} destroyed");
    seen = GameObject.live.ToList();
}

// Presses the object, moves the mouse to pixel (x, y) and runs fixed steps until done.
GameObject Drag(string name, float x, float y, Func<GameObject, bool> done)
{
    var g = GameObject.Find(name);
    g.SendMessage("OnMouseDown");
    Input.mousePosition = new Vector3(x, y, 0);
    int n = 0;
    for (; !done(g); n++) Step();
    Console.WriteLine($"{name} at {g.transform.position} after {n} steps");
    return g;
}

// Drags the piece until it reaches the other, then tells both of their contact.
void Merge(string piece, string other)
{
    var b = GameObject.Find(other);
    var p = b.transform.position;
    var a = Drag(piece, p.x / 17.7f * 1920, p.y / 10 * 1080,
        g => Math.Abs(g.transform.position.x - p.x) + Math.Abs(g.transform.position.y - p.y) < 0.5f);
    a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
    b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
    Report();
}
