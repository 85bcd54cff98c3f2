/*
 * A weapon item like the bottle that strikes the current TargetUI target. Striking while bf is
 * within 23 units also raises the meter by 20. After the last target it loads scene 2. Carrying
 * the knife within 5 units of bf loads scene 8.
 */
using System.Collections.Generic;
using UnityEngine;

public class KnifeScript : BetterGrab
{
    public List<GameObject> targets = new List<GameObject>();
    public GameObject target;
    public int currentTarget;
    private TargetUI targetui;
    public AudioSource knifeHit;

    public override void UseItem()
    {
        currentTarget = targetui.GetCurrentTarget();
        // TargetUI's index is read every frame. When it goes past the five found targets, the win
        // scene loads before the list is indexed.
        if (currentTarget >= targets.Count)
        {
            SceneTool.SceneSwap(2);
            return;
        }

        target = targets[currentTarget];

        if (Vector2.Distance(gameObject.transform.position, target.transform.position) < grabDistance
            && gameObject.transform.parent == gf.transform)
        {
            // This is wider than the 5-unit check below, so bf can see the strike from a distance
            // without ending the scene.
            if (Vector2.Distance(transform.position, bf.transform.position) < 23)
                susbar.IncreaseSus(20);
            gameObject.transform.parent = null;
            gameObject.transform.position += new Vector3(99, 99, 99);

            target.GetComponent<TargetScript>().ActivateBlood();
            knifeHit.Play();
        }
        if (Vector2.Distance(bf.transform.position, transform.position) < 5 && transform.parent == gf.transform)
            SceneTool.SceneSwap(8);
    }

    public override void InitStuff()
    {
        targetui = GameObject.Find("TargetUI").GetComponent<TargetUI>();
        gf = GameObject.Find("gf");
        bf = GameObject.Find("bf");
        susbar = GameObject.Find("MeterFiller").GetComponent<SusBar>();
        sprite = gameObject.GetComponent<SpriteRenderer>();
        ogColor = sprite.color;
        // Fills slots 0 to 4 with "target1" to "target5" to match TargetUI's zero-based index.
        for (int i = 1; i < 6; i++)
            targets.Add(GameObject.Find("target" + i.ToString()));
        target = targets[0];
    }
}
