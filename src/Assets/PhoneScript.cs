/*
 * Slides this object up or down. While any WASD or arrow key is held it heads to y = 0. Otherwise
 * it heads to two thirds of the screen height, read once when the component is created.
 */
using UnityEngine;

public class PhoneScript : MonoBehaviour
{
    private GameObject phone;
    private Vector2 targetPos;
    private float phoneSpeed = 3f;
    bool qBool;
    float h = Screen.height;
    float w = Screen.width;
    float pos2;
    PlayerMovement playermov;
    // Start is called before the first frame update
    void Start()
    {
        phone = gameObject;
        pos2 = phone.transform.position.y;
        playermov = GameObject.Find("gf").GetComponent<PlayerMovement>();
    }

    // Update is called once per frame
    void Update()
    {
        float mag = playermov.rb.velocity.magnitude;
        Vector2 pos = phone.transform.position;
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D)
            || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
            targetPos = new Vector2(pos.x, 0);
        else 
            targetPos = new Vector2(pos.x, 2*h/3);

        // Movement stops once within phoneSpeed of the target. Moving down uses 30-unit steps, so
        // it can pass the target by up to 27 and then climb back 3 at a time.
        if (System.Math.Abs(pos.y - targetPos.y) > phoneSpeed) 
        {
            if (targetPos.y > pos.y)
            {
                // Rises 3 units per frame.
                pos += new Vector2(0, phoneSpeed);
            }

            else
            {
                pos -= new Vector2(0, 10 * phoneSpeed);
            }
        }

        phone.transform.position = pos;
    }
}
