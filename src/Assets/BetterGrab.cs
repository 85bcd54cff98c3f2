/*
 * Lets a sprite be picked up, carried and dropped by the "gf" object with the space key, and used
 * on "bf" when it comes within range. InitStuff caches the scene objects and the sprite's starting
 * colour; subclasses override it and UseItem to add their own lookups and effects. Each frame,
 * Update handles dropping, then picking up and highlighting, and then calls UseItem. The shared
 * space flag stops a single key press from dropping the item and grabbing it again in the same
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using TMPro;

public class BetterGrab : MonoBehaviour
{
    protected GameObject gf;
    protected GameObject bf;
    protected SusBar susbar;
    protected float grabDistance = 2.0f;
    protected bool space;
    protected SpriteRenderer sprite;
    protected Color ogColor;

    protected void Start()
    {
        InitStuff();
    }

    public virtual void InitStuff()
    {
        gf = GameObject.Find("gf");
        bf = GameObject.Find("bf");
        susbar = GameObject.Find("MeterFiller").GetComponent<SusBar>();
        sprite = gameObject.GetComponent<SpriteRenderer>();
        ogColor = sprite.color;
    }

    protected virtual void Update()
    {
        if (gameObject.transform.parent == gf.transform)
        {
            if (Input.GetKeyDown("space"))
            {
                // Setting space here makes the pickup check below skip this press. The item is
                // still at gf's position, so without the flag it would be re-grabbed at once.
                if (!space)
                {
                    gameObject.transform.parent = null;
                    space = true;
                }
            }
            else space = false;
        }
        if (Vector2.Distance(gameObject.transform.position, gf.transform.position) < grabDistance)
        {
            // Halves the alpha to show that the item is within reach.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, .5f);
            if (Input.GetKeyDown("space"))
            {
                if (!space)
                {
                    space = true;
                    // Pickup only happens while gf has at most one child. The press still counts
                    // as used even when the grab is refused.
                    if (gf.transform.childCount < 2)
                    {
                        gameObject.transform.parent = gf.transform;
                        gameObject.transform.position = gf.transform.position;
                    }
                }
            }

            else space = false;
        }
        else
        {
            sprite.color = ogColor;
        }
        UseItem();
        // A held item is also within reach, so this undoes the translucent highlight once the item
        // is parented to gf.
        if (transform.parent != null && gameObject.transform.parent.name == "gf")
            sprite.color = ogColor;
    }

    public virtual void UseItem()
    {
        // Does not check whether the item is carried. Any time it is near bf, it is sent far
        // off-screen, the meter is halved through HalfSus, and the item is detached.
        if (Vector2.Distance(transform.position, bf.transform.position) < grabDistance)
        {
            gameObject.transform.position += new Vector3(999, 999, 999);
            susbar.HalfSus();
            gameObject.transform.parent = null;
        }
    }

}
