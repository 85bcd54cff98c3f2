using UnityEngine;

public class BoyfriendBehavior : MonoBehaviour
{
    public bool sus;
    SusBar susbar;

    // Start is called before the first frame update
    void Start()
    {
        susbar = GameObject.Find("MeterFiller").GetComponent<SusBar>();
    }

    // Update is called once per frame
    void Update()
    {
        // Suspicious only while the meter is exactly 100.
        sus = susbar.sus == 100;
    }
}
