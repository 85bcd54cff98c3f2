/*
 * Builds each scene in code. Register maps build indexes to builder methods, and the host calls
 * the matching builder whenever it loads a scene. Builders create named objects and attach
 * components. Scripts and the example later find these objects by name, so the names must stay as
 * written. Level also places the targets, items and fixtures at fixed world coordinates and fills
 * two private timer fields through reflection.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds in code, by build index, the scenes that Unity would load from the game's scene files.
public static class Scenes
{
    public static void Register()
    {
        // Indexes 0, 4 and 5 are menus, 1 is the level and 2, 3 and 6 to 9 are cutscenes. Any
        // other index has no builder, and the dictionary lookup in Host.Load throws for it.
        foreach (int index in new[] { 0, 4, 5 })
            Host.Builders[index] = Menu;
        foreach (int index in new[] { 2, 3, 6, 7, 8, 9 })
            Host.Builders[index] = Cutscene;
        Host.Builders[1] = Level;
    }

    static void Menu()
    {
        new GameObject("Menu").AddComponent<MenuScript>();
    }

    static void Cutscene()
    {
        TalkingScript talking = new GameObject("Talking").AddComponent<TalkingScript>();
        talking.GF = new GameObject("GF").AddComponent<Image>();
        talking.BF = new GameObject("BF").AddComponent<Image>();
        talking.text = new GameObject("Text").AddComponent<TMP_Text>();
        talking.GFBox = new GameObject("GFBox");
        talking.BFBox = new GameObject("BFBox");
        talking.phone = new GameObject("phone");
        // Each sound gets its own named object, because the stub AudioSource prints its object's
        // name when it is played.
        talking.buzz = new GameObject("buzz").AddComponent<AudioSource>();
        talking.happyMusic = new GameObject("happyMusic").AddComponent<AudioSource>();
        talking.intenseChord = new GameObject("intenseChord").AddComponent<AudioSource>();
        talking.suspenseMusic = new GameObject("suspenseMusic").AddComponent<AudioSource>();
    }

    static void Level()
    {
        GameObject gf = Place("gf", 0, 0);
        gf.AddComponent<SpriteRenderer>();
        gf.AddComponent<Rigidbody2D>();
        gf.AddComponent<Animator>();
        gf.AddComponent<PlayerMovement>();
        gf.AddComponent<BloodScript>();
        GameObject bf = Place("bf", 3, 0);
        bf.AddComponent<SpriteRenderer>();
        bf.AddComponent<BoyfriendBehavior>();
        new GameObject("MeterFiller").AddComponent<SusBar>();

        GameObject timerUI = new GameObject("TimerUI");
        CircleTimer timer = timerUI.AddComponent<CircleTimer>();
        // This is 180 seconds, which the timer shows as 03:00 at the start.
        timer.Duration = 180;
        Inspector(timer, "uiFill", timerUI.AddComponent<Image>());
        Inspector(timer, "uiText", timerUI.AddComponent<Text>());
        new GameObject("TargetUI").AddComponent<TargetUI>();
        for (int i = 1; i < 6; i++)
            new GameObject("targetPic" + i);

        // The values are x and y pairs: target i sits at (targets[2i], targets[2i+1]). So target1
        // is at (12, 6) and target5 is at (30, 14).
        float[] targets = { 12, 6, -18, 12, 20, -10, -22, -12, 30, 14 };
        for (int i = 0; i < 5; i++)
        {
            GameObject target = Place("target" + (i + 1), targets[2 * i], targets[2 * i + 1]);
            target.AddComponent<TargetScript>();
            GameObject body = Place("blood", targets[2 * i], targets[2 * i + 1]);
            // The body is placed before it is parented, and the parent setter keeps the world
            // position, so the body stays exactly on its target. Each target's first child is this
            // body, which BloodScript reads with GetChild(0).
            body.transform.parent = target.transform;
            body.AddComponent<SpriteRenderer>();
            body.AddComponent<BodyScript>();
        }
        Place("dumpy1", -55, 5);
        Place("dumpy2", -55, -5);
        Place("sink", -40, 10);

        KnifeScript knife = Item<KnifeScript>("knife", -8, -8);
        // The hit sound sits on the item's own object, so playing it prints the item's name, for
        // example "sound knife".
        knife.knifeHit = knife.gameObject.AddComponent<AudioSource>();
        BottleScript bottle = Item<BottleScript>("bottle", 0, -10);
        bottle.bottleHit = bottle.gameObject.AddComponent<AudioSource>();
        PanScript pan = Item<PanScript>("pan", 8, -8);
        pan.panHit = pan.gameObject.AddComponent<AudioSource>();
        KnifeScript knife2 = Item<KnifeScript>("knife2", -8, 8);
        knife2.knifeHit = knife2.gameObject.AddComponent<AudioSource>();
        BottleScript bottle2 = Item<BottleScript>("bottle2", -4, 14);
        bottle2.bottleHit = bottle2.gameObject.AddComponent<AudioSource>();
        Item<BetterGrab>("gift", 10, -3);

        Place("phone", 1700, 720).AddComponent<PhoneScript>();
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    static T Item<T>(string name, float x, float y) where T : BetterGrab, new()
    {
        GameObject item = Place(name, x, y);
        item.AddComponent<SpriteRenderer>();
        return item.AddComponent<T>();
    }

    // The engine sets the private [SerializeField] fields from the scene file.
    static void Inspector(object script, string field, object value)
    {
        // The field is looked up only on the runtime type with instance and non-public flags. A
        // name that isn't found gives null, and SetValue then throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
