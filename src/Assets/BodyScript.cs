/*
 * A carryable body whose use is dumping it. Being within 5 units of bf loads scene 7. Bringing it
 * near a dumpster while gf is far enough left removes it, adds 60 seconds to the timer, and
 * advances TargetUI to the next target.
 */
using System.Collections.Generic;
using UnityEngine;

public class BodyScript : BetterGrab
{
    List<GameObject> dumpsters = new List<GameObject>();
    CircleTimer timer;
    TargetUI targetui;

    public override void InitStuff()
    {
        gf = GameObject.Find("gf");
        bf = GameObject.Find("bf");
        susbar = GameObject.Find("MeterFiller").GetComponent<SusBar>();
        sprite = gameObject.GetComponent<SpriteRenderer>();
        ogColor = sprite.color;
        dumpsters.Add(GameObject.Find("dumpy1"));
        dumpsters.Add(GameObject.Find("dumpy2"));
        timer = GameObject.Find("TimerUI").GetComponent<CircleTimer>();
        targetui = GameObject.Find("TargetUI").GetComponent<TargetUI>();
    }

    public override void UseItem()
    {
        // The bf check here is not gated on carrying, so a loose body near bf also triggers scene
        // 7.
        if (Vector2.Distance(transform.position, bf.transform.position) < 5)
            SceneTool.SceneSwap(7);
        foreach (GameObject dumpster in dumpsters)
        {
            // Both conditions must hold: the body is within 9 units of either dumpster, and gf's x
            // is below -47.
            if (Vector2.Distance(transform.position, dumpster.transform.position) < 9 && gf.transform.position.x < -47)
            {
                transform.parent = null;
                // The body is moved far away rather than destroyed, so it stays in the scene.
                transform.position += new Vector3(999, 999, 999);
                timer.increaseTime(60);
                targetui.NextTarget();
            }
        }
        if (Vector2.Distance(bf.transform.position, transform.position) < 5 && transform.parent == gf.transform)
            SceneTool.SceneSwap(7);
    }
}
