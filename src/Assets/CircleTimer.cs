/*
 * Counts down once a second, showing mm:ss text and a radial fill. When the count drops below
 * zero, it loads scene 3. Other scripts can add time through increaseTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CircleTimer : MonoBehaviour
{
    [SerializeField]
    private Image uiFill;
    public int Duration;
    private bool pause = false;
    private int remainingDuration;
    [SerializeField]
    private Text uiText;

    private void Start()
    {
        Begin(Duration);
        // The count starts 60 seconds under Duration, while the fill still uses Duration as its
        // full value. For example, Duration 300 shows 04:00 with a fill of 240/300 = 0.8.
        remainingDuration -= 60;
    }

    private void Begin(int Second)
    {
        remainingDuration = Second;
        StartCoroutine(UpdateTimer());
    }

    public void increaseTime(int num)
    {
        remainingDuration += num;
    }

    private IEnumerator UpdateTimer()
    {
        while (remainingDuration >= 0)
        {
            if (!pause)
            {
                // Integer division and remainder give minutes and seconds, so 125 becomes "02:05".
                uiText.text = string.Format("{0:00}:{1:00}", remainingDuration/60, remainingDuration%60);
                // InverseLerp clamps, so added time that pushes the count above Duration just
                // shows a full ring.
                uiFill.fillAmount = Mathf.InverseLerp(0, Duration, remainingDuration);
                remainingDuration--;

                yield return new WaitForSeconds(1.0f);
            }
            yield return null;
        }
        OnEnd();
    }

    private void OnEnd()
    {
        SceneTool.SceneSwap(3);
    }

    private void Update()
    {

    }
}
