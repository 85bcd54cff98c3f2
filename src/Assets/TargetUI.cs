/*
 * Shows one target portrait at a time from five found by name, and moves to the next when
 * NextTarget is called. Once the index passes the last portrait, it calls SceneTool.SceneSwap(2)
 * on every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetUI : MonoBehaviour
{
    public int currentTarget;
    public List<GameObject> targets = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        // i runs 1 to 5, putting targetPic1 through targetPic5 at indices 0 to 4.
        for (int i = 1; i < 6; i++)
        {
            targets.Add(GameObject.Find("targetPic" + i));
        }

        foreach (GameObject j in targets)
        {
            j.SetActive(false);
        }

        targets[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (currentTarget >= targets.Count)
        {
            SceneTool.SceneSwap(2); //you win!
        }
    }

    public int GetCurrentTarget()
    {
        return currentTarget;
    }

    public void NextTarget()
    {
        int x = currentTarget;
        currentTarget++;
        targets[x].SetActive(false);
        if (currentTarget < targets.Count)
            targets[currentTarget].SetActive(true);
    }
}
