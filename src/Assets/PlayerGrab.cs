using UnityEngine;

public class PlayerGrab : MonoBehaviour
{
    GameObject obj;
    bool grabbing;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Parents any object tagged grabbable that is inside the trigger when space is pressed.
        if (collision.tag == "grabbable" && Input.GetKeyDown("space"))
        {
            collision.transform.parent = transform;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "grabbable")
        {

        }
    }
}
