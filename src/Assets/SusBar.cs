/*
 * Holds a 0–100 suspicion value and shows it as the x scale of this object. FixedUpdate checks the
 * distance between bf and gf on a fixed cadence. Items and bf-related scripts push the value
 * through the increase, decrease, halve and restore methods.
 */
using UnityEngine;

public class SusBar : MonoBehaviour
{
    [SerializeField]
    private GameObject meterFill;
    private Vector2 startPos;
    public int sus;
    private int secCounter;
    private int counter;
    GameObject bf, gf;
    BloodScript bloodScript;
    private int lastsus;
    BoyfriendBehavior bfb;

    // Start is called before the first frame update
    void Start()
    {
        meterFill = gameObject;
        startPos = meterFill.transform.position;
        // An initial sus of 40 gives an x scale of 0.4.
        meterFill.transform.localScale = new Vector3(sus / 100f, 1, 1);
        bf = GameObject.Find("bf");
        gf = GameObject.Find("gf");
        bloodScript = gf.GetComponent<BloodScript>();
        bfb = bf.GetComponent<BoyfriendBehavior>();
    }

    private void FixedUpdate()
    {
        // Each rollover of counter takes 56 steps, and the check runs every second rollover, which
        // is 112 steps. At Unity's default 0.02 s fixed step, that is about 2.24 s.
        if (counter < 55) counter += 1;
        else
        {
            counter = 0;
            secCounter += 1;
            if (secCounter > 1)
            {
                secCounter = 0;
                // More than 8 units apart adds 3. Between 5 and 8 units nothing changes.
                if (Vector2.Distance(bf.transform.position, gf.transform.position) > 8)
                    IncreaseSus();
                if (Vector2.Distance(bf.transform.position, gf.transform.position) < 5)
                {
                    // Being close lowers the meter by 10 only while bf's own sus flag is off.
                    if (!bfb.sus) DecreaseSus();
                    if (bloodScript.isBloodied)
                    {
                        IncreaseSus(100);
                        // Being close while gf is bloodied fills the meter and loads scene 9.
                        SceneTool.SceneSwap(9);
                    }
                }
                    
            }
        }
        meterFill.transform.localScale = new Vector3(sus / 100f, 1, 1);
    }

    public void IncreaseSus()
    {
        sus += 3;
        if (sus > 100)
            sus = 100;
    }
    public void IncreaseSus(int amt)
    {
        sus += amt;
        if (sus > 100)
            sus = 100;
    }

    /// <summary>
    /// Uses integer division and no clamp. With sus 50 and lastsus 20, sus becomes 30.
    /// </summary>
    public void LastSus()
    {
        sus = sus / 5 + lastsus;
    }

    /// <summary>
    /// Integer halving turns 75 into 37. The result is also saved as lastsus for LastSus.
    /// </summary>
    public void HalfSus()
    {
        sus /= 2;
        lastsus = sus;
    }

    public void DecreaseSus()
    {
        sus -= 10;
        if (sus < 0)
            sus = 0;
        lastsus = sus;
    }

    public void DecreaseSus(int amt)
    {
        sus -= amt;
        if (sus < 0)
            sus = 0;
        lastsus = sus;
    }
}
