// Plays Unity's part: lays out a level and runs its frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using static engelScript;

// All objects are built before the first Engine.Step, so every Start runs in that step, in
// creation order.
new GameObject { tag = "LevelManager" }.AddComponent<engelRenkScript>();
var player = new GameObject { tag = "Player" };
player.AddComponent<MeshRenderer>();
player.AddComponent<charController>();
var walls = new List<engelScript>();
// The MeshRenderer is what GetComponent<Renderer>() finds when the walls are printed, and walls
// keeps each wall for that printout.
engelScript Wall(hareket kind, string tag = "Untagged")
{
    var g = new GameObject { tag = tag };
    g.AddComponent<MeshRenderer>();
    var w = g.AddComponent<engelScript>();
    w.duvarHareketi = kind;
    walls.Add(w);
    return w;
}
Wall(hareket.position).gidis = new(1, 0, 2);
Wall(hareket.scale).gidis = new(1, 2, 1);
Wall(hareket.rotation).gidis = new(0, 90, 0);
Wall(hareket.tamRotation);
var olum = Wall(hareket.olumDuvari).gameObject;
var gorunmez = Wall(hareket.gorunmezDuvar);
Wall(hareket.scale, "CellFloor").randomScale = true;
Wall(hareket.scale).randomSure = true;

var at = 0f;
void Run(float seconds)
{
    // Fifty 0.02 s frames per second, so Run(3) steps 150 frames; at counts only these, not the
    // single step before them.
    for (int i = 0; i < seconds * 50; i++) Engine.Step(0.02f);
    Console.WriteLine($"at {at += seconds} s:");
    foreach (var w in walls)
        Console.WriteLine($"  {w.duvarHareketi} {w.gameObject.tag} {w.transform.position} {w.transform.localScale} {w.transform.eulerAngles} {w.GetComponent<Renderer>().color} on: {w.GetComponent<Renderer>().enabled}");
}
Engine.Step(0.02f);
Run(3);
Run(3);
gorunmez.duvariGorunurYap();
// Reflection hands the player's new Collider to each component on olum's object that has an
// OnTriggerEnter method.
olum.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
Run(2);
Console.WriteLine($"Player found: {GameObject.FindWithTag("Player") != null}");
olum.SendMessage("OnDrawGizmos");
