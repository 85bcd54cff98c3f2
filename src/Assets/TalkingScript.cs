/*
 * Plays a two-character dialogue cutscene whose script is chosen by the active scene's build
 * index. Each Update first lays out the two portraits and speech boxes from the talking mode, then
 * advances the line counter on Space, then runs the matching scene's switch, which sets the text,
 * the next talking mode, sounds and the phone for that line. Because the layout reads talking
 * before the switch writes it, a new speaker's pose appears one frame after the new text. The last
 * case of each script loads another scene, and Return and Escape load one at any point.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class TalkingScript : MonoBehaviour
{
    /// <summary>
    /// Portrait images whose anchored position, scale and alpha are rewritten every frame by the
    /// layout block in Update.
    /// </summary>
    public Image GF;
    public Image BF;
    public TMP_Text text;
    /// <summary>
    /// Speech box objects; at most one is shown, and only in the "gf" or "bf" modes.
    /// </summary>
    public GameObject BFBox;
    public GameObject GFBox;
    /// <summary>
    /// Phone object, hidden in Start and shown only by individual script lines.
    /// </summary>
    public GameObject phone;
    /// <summary>
    /// Positions captured in Start so that later lines can undo the thought poses, which move a
    /// portrait to (0, -90).
    /// </summary>
    Vector2 GFogPos;
    Vector2 BFogPos;
    /// <summary>
    /// Index into the current scene's script. It only grows, by one per Space press, and no case
    /// resets it.
    /// </summary>
    int line = 0;
    /// <summary>
    /// Layout mode read at the top of Update. "gf", "bf", "gfThoughts" and "bfThoughts" each have a
    /// pose, and any other value dims both portraits. That includes null before the first line has
    /// set it, and "".
    /// </summary>
    string talking;
    /// <summary>
    /// Cue sounds that specific script lines start or stop; happyMusic is also started in Start.
    /// </summary>
    public AudioSource buzz;
    public AudioSource happyMusic;
    public AudioSource intenseChord;
    public AudioSource suspenseMusic;

    // Start is called before the first frame update
    void Start()
    {
        // Must run before the first Update so the layout block has positions to restore.
        GFogPos = GF.rectTransform.anchoredPosition;
        BFogPos = BF.rectTransform.anchoredPosition;
        phone.SetActive(false);
        happyMusic.Play();
    }

    // Update is called once per frame
    void Update()
    {
        //cute zoom
        if (talking == "gf")
        {
            // Positions are reset first because a thought pose on an earlier line may have moved a
            // portrait to (0, -90).
            GF.rectTransform.anchoredPosition = GFogPos;
            BF.rectTransform.anchoredPosition = BFogPos;

            // The listener shrinks to 0.9 scale and 0.8 alpha while the speaker returns to full
            // size and alpha; only the speaker's box is shown.
            BF.gameObject.transform.localScale = new Vector2(0.9f, 0.9f);
            BF.color = new Color(BF.color.r, BF.color.g, BF.color.b, 0.8f);
            GF.gameObject.transform.localScale = new Vector2(1f, 1f);
            GF.color = new Color(GF.color.r, GF.color.g, GF.color.b, 1f);

            GFBox.SetActive(true);
            BFBox.SetActive(false);
        }
        else if (talking == "bf")
        {
            GF.rectTransform.anchoredPosition = GFogPos;
            BF.rectTransform.anchoredPosition = BFogPos;

            GF.gameObject.transform.localScale = new Vector2(0.9f, 0.9f);
            GF.color = new Color(GF.color.r, GF.color.g, GF.color.b, 0.8f);
            BF.gameObject.transform.localScale = new Vector2(1f, 1f);
            BF.color = new Color(BF.color.r, BF.color.g, BF.color.b, 1f);

            GFBox.SetActive(false);
            BFBox.SetActive(true);
        }
        else if (talking == "gfThoughts")
        {
            // Thought pose: the thinker moves to (0, -90) and is drawn at double size, the other
            // portrait is scaled to zero so it vanishes, and neither speech box shows.
            GF.rectTransform.anchoredPosition = new Vector2(0f, -90f);
            BF.rectTransform.anchoredPosition = BFogPos;

            GF.gameObject.transform.localScale = new Vector2(2f, 2f);
            GF.color = new Color(GF.color.r, GF.color.g, GF.color.b, 1f);
            BF.gameObject.transform.localScale = new Vector2(0f, 0f);
            BF.color = new Color(BF.color.r, BF.color.g, BF.color.b, 1f);

            GFBox.SetActive(false);
            BFBox.SetActive(false);
        }
        else if (talking == "bfThoughts")
        {
            GF.rectTransform.anchoredPosition = GFogPos;
            BF.rectTransform.anchoredPosition = new Vector2(0f, -90f);

            BF.gameObject.transform.localScale = new Vector2(2f, 2f);
            BF.color = new Color(BF.color.r, BF.color.g, BF.color.b, 1f);
            GF.gameObject.transform.localScale = new Vector2(0f, 0f);
            GF.color = new Color(GF.color.r, GF.color.g, GF.color.b, 1f);

            GFBox.SetActive(false);
            BFBox.SetActive(false);
        }
        else //none
        {
            // Fallback for any other mode: both portraits are dimmed and no box is shown. On the
            // first frame talking is still null, so this branch runs.
            GF.rectTransform.anchoredPosition = GFogPos;
            BF.rectTransform.anchoredPosition = BFogPos;

            GF.gameObject.transform.localScale = new Vector2(0.9f, 0.9f);
            GF.color = new Color(GF.color.r, GF.color.g, GF.color.b, 0.8f);
            BF.gameObject.transform.localScale = new Vector2(0.9f, 0.9f);
            BF.color = new Color(BF.color.r, BF.color.g, BF.color.b, 0.8f);
            
            GFBox.SetActive(false);
            BFBox.SetActive(false);
        }

        //clicky clicky
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // This runs before the scene switch, so a line's text appears on the same frame as the
            // press. The cases that check Space again therefore see the very press that moved the
            // script onto them.
            line++;
        }

        //To Skip Cutscene
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape loads build index 0 from any scene, including scene 6, where Return goes to
            // index 4 instead.
            SceneManager.LoadScene(0); //back to main menu
        }

        //Post Done Cutscene 1
        if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            // Each scene block compares against a different build index, so at most one script
            // runs per frame. In any other scene no case sets the text. Here, unlike the other
            // scripts, Return skips to build index 4.
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene(4); //return to game
            }
            
            // A case runs on every frame while line holds its value, so its text and mode are
            // reapplied each frame. One-time effects are therefore gated on the Space press.
            switch (line)
            {
                case 0:
                    talking = "gf";
                    text.text = "Sup, Boyfriend";
                    break;

                case 1:
                    talking = "bf";
                    text.text = "Are you excited for our date today?";
                    break;

                case 2:
                    talking = "gf";
                    text.text = "Heck yeah, where are we going?";
                    break;

                case 3:
                    talking = "bf";
                    text.text = "There's this awesome restaraunt that I know";
                    break;

                case 4:
                    talking = "gfThoughts";
                    text.text = "(It better not be...)";
                    break;

                case 5:
                    talking = "bf";
                    text.text = "Yeah we're going to AwesomeRestaraunt again.";
                    break;

                case 6:
                    talking = "gf";
                    text.text = "...";
                    break;

                case 7:
                    talking = "bf";
                    text.text = "I know how much you love this place.";
                    break;

                case 8:
                    talking = "gf";
                    text.text = "Yep... You know me... Always wanting to go to AwesomeRestaraunt... Favorite place on Earth...";
                    if (Input.GetKeyDown(KeyCode.Space))
                        buzz.Play();
                    break;

                case 9:
                    talking = "gfThoughts";
                    // Italic stays set on the text component until case 10 sets Normal again.
                    text.fontStyle = FontStyles.Italic;
                    text.text = "*Bzzt*";
                    if (Input.GetKeyDown(KeyCode.Space))
                        suspenseMusic.Play();
                    break;

                case 10:
                    talking = "gf";
                    text.fontStyle = FontStyles.Normal;
                    text.text = "From: Assassin's Guild. \nMessage: Check StabHub, there's a bounty in your area.";
                    phone.SetActive(true);
                    // The layout block already showed GFBox this frame for the "gf" mode. This
                    // runs after it, so the box stays hidden while the phone shows the message.
                    GFBox.SetActive(false);
                    // Stop is called on every frame this line stays up, which leaves the track
                    // stopped.
                    happyMusic.Stop();
                    break;

                case 11:
                    talking = "gfThoughts";
                    text.text = "(Oh, no. Really? At AwesomeRestaraunt?)";
                    phone.SetActive(false);
                    break;

                case 12:
                    talking = "bf";
                    text.text = "Is something wrong? Your suspicious mask makes it hard to read your expression";
                    break;

                case 13:
                    talking = "gfThoughts";
                    text.text = "(Of all the times to get a bounty, it has to be now?)";
                    // Like the buzz at case 8, the chord fires only on the frame the press lands
                    // on this line.
                    if (Input.GetKeyDown(KeyCode.Space))
                        intenseChord.Play();
                    break;

                case 14:
                    talking = "gfThoughts";
                    text.text = "(How am I going to manage to hide my double life from Boyfriend?)";
                    // The suspense track started at case 9 ends here, on this line's frames.
                    suspenseMusic.Stop();
                    break;

                case 15:
                    talking = "gf";
                    text.text = "Nah, nothings wrong. Lets get a table...";
                    break;

                case 16:
                    talking = "gfThoughts";
                    text.text = "(I'm on the clock. I have to do this fast before someone else steals the bounties)";
                    break;

                case 17:
                    // Pressing Space past this case leaves line with no matching case, so the text
                    // stays as it last was.
                    SceneManager.LoadScene(4);
                    break;
            }
        }

        //pre-assasination cutscene 1
        if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene(0);
            }
            
            switch (line)
            {
                case 0:
                    talking = "bf";
                    text.text = "What the heck is this?";
                    // Stops the background track from Start; the call repeats on every frame line
                    // stays at 0.
                    happyMusic.Stop();
                    break;

                case 1:
                    talking = "gf";
                    text.text = "Uhhhh";
                    break;

                case 2:
                    talking = "gfThoughts";
                    text.text = "(Oh heck he found a corpse)";
                    break;

                case 3:
                    talking = "bf";
                    text.text = "Girlfriend, what did you do!? Are you some sort of Girlfriend Assassin!?";
                    break;

                case 4:
                    talking = "gfThoughts";
                    text.text = "(I should've been more careful of where the bodies were left. Maybe I should've put them in a dumpster...)";
                    break;

                case 5:
                    // Boyfriend's thought pose enlarges and centres his portrait and hides hers.
                    talking = "bfThoughts";
                    text.text = "I gotta get a new GF...";
                    break;

                case 6:
                    SceneManager.LoadScene(0);
                    break;
            }
        }

        //pre-assasination cutscene 2
        if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene(0);
            }
            
            switch (line)
            {
                case 0:
                    talking = "bf";
                    text.text = "Uhhh, Girlfriend? Why do you have a weapon???";
                    happyMusic.Stop();
                    break;

                case 1:
                    talking = "gf";
                    text.text = "Oof";
                    break;

                case 2:
                    talking = "gfThoughts";
                    text.text = "(Yikes. Maybe I should've tried hiding this better. I should drop it in a more hidden spot.)";
                    break;

                case 3:
                    talking = "bfThoughts";
                    text.text = "I gotta get a new GF...";
                    break;

                case 4:
                    SceneManager.LoadScene(0);
                    break;
            }
        }

        //pre-assasination cutscene 3
        if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene(0);
            }
            
            switch (line)
            {
                case 0:
                    talking = "bf";
                    text.text = "Why are you covered in blood";
                    happyMusic.Stop();
                    break;

                case 1:
                    talking = "gf";
                    text.text = "I have a very good reason.";
                    break;

                case 2:
                    // The empty mode falls to the layout's fallback, so both portraits are dimmed
                    // and no box is shown for this pause.
                    talking = "";
                    text.text = "...";
                    break;

                case 3:
                    talking = "bf";
                    text.text = "Yeah?";
                    break;

                case 4:
                    talking = "gf";
                    text.text = "I uh... am a Girlfriend Assassin";
                    break;

                case 5:
                    talking = "bf";
                    text.text = "...";
                    break;

                case 6:
                    talking = "gf";
                    text.text = "...";
                    break;

                case 7:
                    talking = "gfThoughts";
                    text.text = "(I probably should've cleaned the blood off at a sink before Boyfriend saw me.)";
                    break;

                case 8:
                    talking = "bfThoughts";
                    text.text = "I gotta get a new GF...";
                    break;

                case 9:
                    SceneManager.LoadScene(0);
                    break;
            }
        }

        //not enough money
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene(0);
            }
            
            switch (line)
            {
                case 0:
                    talking = "gf";
                    text.text = "You fool, you took too long. You get $0. Do better.";
                    // As in scene 6 case 10, the box is hidden after the layout block has shown
                    // it, so only the phone carries the message.
                    GFBox.SetActive(false);
                    phone.SetActive(true);
                    happyMusic.Stop();
                    break;

                case 1:
                    talking = "gfThoughts";
                    text.text = "(Dang, I ran out of time and lost the bounties.)";
                    // The phone from case 0 is hidden again once the thought line begins.
                    phone.SetActive(false);
                    break;
                
                case 2:
                    talking = "bf";
                    text.text = "Man that sure was fun. We should do that again. Next time its your turn to pay.";
                    break;

                case 3:
                    talking = "gf";
                    text.text = "Haha yeah...";
                    break;

                case 4:
                    talking = "gfThoughts";
                    text.text = "I really could've used that bounty money right about now.";
                    break;

                case 5:
                    talking = "gf";
                    text.text = "How does Mccy Dee's sound?";
                    break;

                case 6:
                    talking = "bf";
                    text.text = "...Fine I guess.";
                    break;

                case 7:
                    talking = "gfThoughts";
                    text.text = "(If only I had completed my mission faster)";
                    break;

                case 8:
                    SceneManager.LoadScene(0);
                    break;
            }
        }

        //you win!
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            if (Input.GetKeyDown(KeyCode.Return))
            {
                SceneManager.LoadScene(0);
            }
            
            switch (line)
            {
                case 0:
                    talking = "gf";
                    text.text = "Nice job. Here's a million dollars.";
                    GFBox.SetActive(false);
                    // The phone is shown here, and case 1 sets it active again, so it stays
                    // visible across both lines until case 2 hides it.
                    phone.SetActive(true);
                    break;

                case 1:
                    talking = "bf";
                    text.text = "That was, dare I say it, an awesome date. Nothing suspicious happened.";
                    phone.SetActive(true);
                    break;            

                case 2:
                    talking = "gfThoughts";
                    text.text = "(Phew, that was close. I managed to take out the targets, and have a nice time with Boyfriend)";
                    phone.SetActive(false);
                    break;
                
                case 3:
                    talking = "bf";
                    text.text = "Man that sure was fun. We should do that again. Next time its your turn to pay.";
                    break;

                case 4:
                    talking = "gf";
                    text.text = "No problem. I have this awesome italian restaraunt in mind.";
                    break;

                case 5:
                    talking = "bf";
                    text.text = "AwesomeItalianRestaraunt? I love that place, but its just so darn expensive.";
                    break;

                case 6:
                    talking = "gf";
                    text.text = "Don't worry, I just got a bonus at work";
                    break;

                case 7:
                    talking = "bf";
                    text.text = "Awesome, congrats!";
                    break;

                case 8:
                    talking = "gfThoughts";
                    // Bold stays on the text component, and no later case in this script resets it
                    // before the scene loads.
                    text.fontStyle = FontStyles.Bold;
                    text.text = "Duality";
                    break;

                case 9:
                    // Final line: pressing Space past case 8 loads build index 0. The background
                    // track was never stopped in this script.
                    SceneManager.LoadScene(0);
                    break;
            }
        }
    }
}
