/*
 * Builds walls of each hareket kind in the shared scene, steps Engine by 1/8-second frames and
 * checks the resulting transforms, colors, renderer state, tags and gizmo output. The static
 * constructor adds the LevelManager object before any test builds a wall. Walls from earlier tests
 * are never removed and keep getting Update, so each test checks only its own walls.
 */
using UnityEngine;
using Xunit;
using static engelScript;

// One class, as the scene and clock are static; 1/8 s frames keep time exact.
public class engelScriptTests
{
    static engelScriptTests() => new GameObject { tag = "LevelManager" }.AddComponent<engelRenkScript>();

    static engelScript Wall(hareket kind, string tag = "Untagged")
    {
        var g = new GameObject { tag = tag };
        g.AddComponent<MeshRenderer>();
        var w = g.AddComponent<engelScript>();
        w.duvarHareketi = kind;
        return w;
    }

    static void Run(float seconds)
    {
        // The loop takes whole frames while t < seconds, so Run(3.125f) steps 25 frames and
        // Run(0.875f) steps 7.
        for (float t = 0; t < seconds; t += 0.125f) Engine.Step(0.125f);
    }

    [Fact]
    public void StartSetsUpByKind()
    {
        var position = Wall(hareket.position);
        var cell = Wall(hareket.scale, "CellFloor");
        cell.randomScale = position.randomSure = true;
        position.randomSureAralik = new(5, 6);
        Run(3.125f);
        // A fresh engelRenkScript outside the scene only supplies the default positionColor.
        Assert.Equal(new engelRenkScript().positionColor, position.GetComponent<Renderer>().color);
        Assert.InRange(position.hareketSuresi, 5, 6);
        Assert.Contains(cell.transform.localScale, new Vector3[] { new(.3f, .1f, .3f), new(.3f, .1f, 1), new(1, .1f, .3f) });
    }

    [Fact]
    public void PositionWallGoesOutAndBack()
    {
        var t = Wall(hareket.position).transform;
        t.GetComponent<engelScript>().gidis = new(1, 2, 3);
        Run(3.125f);
        Assert.Equal(new(3, 6, 9), t.position);
        Run(3);
        Assert.Equal(default, t.position);
    }

    [Fact]
    public void TamRotationSpins()
    {
        var t = Wall(hareket.tamRotation).transform;
        Run(1);
        Assert.Equal(150, t.eulerAngles.y);
    }

    [Fact]
    public void GorunmezDuvarHidesUntilRevealed()
    {
        var w = Wall(hareket.gorunmezDuvar);
        var r = w.GetComponent<Renderer>();
        // Alpha starts at 0, so the later check for 1 shows that duvariGorunurYap raised it.
        r.color.a = 0;
        Run(0.125f);
        Assert.False(r.enabled);
        Assert.Equal("GorunmezDuvar", w.gameObject.tag);
        w.duvariGorunurYap();
        Run(0.5f);
        Assert.True(r.enabled);
        Assert.Equal(1, r.color.a);
    }

    [Fact]
    public void OlumDuvariKillsOnlyThePlayer()
    {
        var w = Wall(hareket.olumDuvari).gameObject;
        var player = new GameObject { tag = "Player" };
        player.AddComponent<MeshRenderer>();
        player.AddComponent<charController>();
        // An untagged collider arrives first, yet the player must still exist at the next check.
        w.SendMessage("OnTriggerEnter", new GameObject().AddComponent<Collider>());
        w.SendMessage("OnTriggerEnter", player.AddComponent<Collider>());
        // After seven frames (0.875 s) the player must remain; it must be gone after the eighth, a
        // full second, matching fadeAndDied's one-second wait.
        Run(0.875f);
        Assert.NotNull(GameObject.FindWithTag("Player"));
        Run(0.125f);
        Assert.Null(GameObject.FindWithTag("Player"));
        Assert.Equal("OlumDuvari", w.tag);
    }

    [Fact]
    public void OnDrawGizmosOutlines()
    {
        var t = Wall(hareket.position).transform;
        var output = new System.IO.StringWriter();
        // Captures the Console output written by the Gizmos stub.
        System.Console.SetOut(output);
        t.gameObject.SendMessage("OnDrawGizmos");
        Assert.Equal($"{Color.yellow} wire cube {t.position} {t.localScale * 1.01f}", output.ToString().Trim());
    }
}
