// Stand-in for Unity: the built-in components that the game's scripts call, keeping their values; no
// drawing, no sound, no collisions. It is not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public string tag;
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            // Unity's AudioSource.Play plays the clip and prints nothing. This stub only sets
            // isPlaying and prints "sound" with the object's name.
            Console.WriteLine("sound " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class RectTransform
    {
        public Vector2 anchoredPosition;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
        /// <summary>
        /// In Unity this is the object's own RectTransform. Here it is a separate object.
        /// </summary>
        public readonly RectTransform rectTransform = new RectTransform();
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        // As in the engine, the new scene replaces the old one at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.sceneToLoad = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.sceneIndex };
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}

namespace TMPro
{
    public enum FontStyles
    {
        Normal, Bold, Italic
    }

    public class TMP_Text : UnityEngine.Component
    {
        public string text;
        public FontStyles fontStyle;
    }
}
