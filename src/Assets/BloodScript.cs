/*
 * Sets isBloodied while its object is within 2 units of any body that is active in the hierarchy,
 * and clears it within 2 units of the sink. The sink test runs after the body loop, so it wins
 * when both apply.
 */
using System.Collections.Generic;
using UnityEngine;

public class BloodScript : MonoBehaviour
{
    public bool isBloodied;
    private float bloodDistance = 2.0f;
    List<GameObject> bodies = new List<GameObject>();
    GameObject sink;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 1; i < 6; i++)
            bodies.Add(GameObject.Find("target" + i.ToString()).transform.GetChild(0).gameObject);
        sink = GameObject.Find("sink");
    }

    // Update is called once per frame
    void Update()
    {
        foreach (GameObject body in bodies)
        {
            if (body.activeInHierarchy && Vector2.Distance(body.transform.position, transform.position) < bloodDistance)
                isBloodied = true;
        }
        if (Vector2.Distance(sink.transform.position, transform.position) < bloodDistance)
            isBloodied = false;
    }
}
