/*
 * Drives the game from standard input: it registers the scene builders, loads scene 0, then passes
 * each typed line to Run and prints Status after it. Run turns a command into host frames, each a
 * 0.02 s step with a given set of keys held. Status finds live objects by name and sums up either
 * the level or a cutscene on one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does Unity's part. It loads scene 0, then reads typed commands, one a line, and prints a status line
// after each: click NAME, press KEY..., hold KEY... N, wait N, quit.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load(0);
        string line;
        while (!Host.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // This catches only what escapes Run, such as a bad key name, a missing count or
                // an unknown click target. Errors that scripts throw inside frames are printed by
                // the host instead.
                Console.WriteLine("not a command here: " + line + " (" + e.Message + ")");
            }
            // The status line is printed even after a failed command.
            Console.WriteLine(Status());
        }
    }

    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "click")
        {
            MenuScript menu = GameObject.Find("Menu").GetComponent<MenuScript>();
            // This looks up a public method by its exact name. An unknown name gives null, so
            // Invoke throws and Main reports it. The extra frame applies any scene load that the
            // method requested.
            typeof(MenuScript).GetMethod(words[1]).Invoke(menu, null);
            Host.Frame();
        }
        else if (words[0] == "press")
        {
            // The empty second frame releases the keys, so the next press is a new key-down.
            Host.Frame(Keys(words.Skip(1)));
            Host.Frame();
        }
        else if (words[0] == "hold" || words[0] == "wait")
        {
            // The last word is the frame count and the words between are keys. So "wait 30" holds
            // nothing for 30 frames, and "hold d w 10" holds D and W for 10 frames.
            KeyCode[] keys = Keys(words.Skip(1).SkipLast(1));
            for (int frame = int.Parse(words[^1]); frame > 0 && !Host.Quitting; frame--)
                Host.Frame(keys);
        }
        else
            throw new ArgumentException(command);
    }

    static KeyCode[] Keys(IEnumerable<string> names)
    {
        // Names are parsed without regard to case, so "space" gives Space. An unknown name throws.
        return names.Select(name => Enum.Parse<KeyCode>(name, true)).ToArray();
    }

    public static string Status()
    {
        int scene = SceneManager.GetActiveScene().buildIndex;
        string status = "scene " + scene;
        GameObject gf = GameObject.Find("gf");
        GameObject talking = GameObject.Find("Talking");
        if (gf != null)
        {
            Vector3 at = gf.transform.position;
            status += FormattableString.Invariant($" | gf {at.x:0.0}, {at.y:0.0}");
            for (int i = 0; i < gf.transform.childCount; i++)
                status += " holding " + gf.transform.GetChild(i).name;
            status += " | sus " + GameObject.Find("MeterFiller").GetComponent<SusBar>().sus;
            status += " | time " + GameObject.Find("TimerUI").GetComponent<Text>().text;
            status += " | target " + (GameObject.Find("TargetUI").GetComponent<TargetUI>().currentTarget + 1);
            status += FormattableString.Invariant($" | phone {GameObject.Find("phone").transform.position.y:0}");
            if (gf.GetComponent<BloodScript>().isBloodied)
                status += " | bloodied";
            if (GameObject.Find("bf").GetComponent<BoyfriendBehavior>().sus)
                status += " | bf suspicious";
        }
        else if (talking != null)
        {
            TalkingScript cutscene = talking.GetComponent<TalkingScript>();
            // GFBox is reported when both boxes are active.
            string box = cutscene.GFBox.activeSelf ? "GFBox" : cutscene.BFBox.activeSelf ? "BFBox" : "no box";
            // Newlines in the cutscene text become spaces so the status stays on one line.
            status += " | " + box + (cutscene.phone.activeSelf ? " | phone" : "") + " | " + cutscene.text.text?.Replace('\n', ' ');
        }
        return status;
    }
}
