/*
 * Drives the player body from the raw input axes. Update reads input, sets the walking animation,
 * mirrors the sprite and loads scene 0 on Escape. FixedUpdate writes the velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 10f;
    /// <summary>
    /// Public so that other scripts, such as the phone, can read the body's velocity.
    /// </summary>
    public Rigidbody2D rb;
    float xMovement;
    float yMovement;
    Animator anim;
    public string facing = "right";

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        xMovement = Input.GetAxisRaw("Horizontal");
        yMovement = Input.GetAxisRaw("Vertical");
        if (xMovement != 0 || yMovement != 0)
            anim.SetBool("walking", true);
        else
            anim.SetBool("walking", false);

        // Any leftward input mirrors the sprite. Zero or rightward input shows it unmirrored.
        if (xMovement < 0)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
            SceneManager.LoadScene(0);
        
    }

    private void FixedUpdate()
    {
        // Facing is read from the previous step's velocity, before the new one is set. Speeds
        // within 0.5 of zero leave it unchanged.
        if (rb.velocity.x > .5)
            facing = "right";
        else if (rb.velocity.x < -.5)
            facing = "left";
        // The input is not normalized, so a diagonal at speed 10 moves at about 14.1.
        rb.velocity = (new Vector2(xMovement, yMovement) * speed);
    }
}
