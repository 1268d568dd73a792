// Stand-in for the Unity engine, not the engine: sprites, renderers, the animator, sound and UI
// components. Nothing is drawn; a sound that plays is written to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
        public bool flipX { get; set; }
        public int sortingOrder { get; set; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => flags[name] = value;
        public bool GetBool(string name) => flags.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }

        // What a player would hear: the clip's name for music, else the object's.
        public void Play()
        {
            if (!mute) Console.WriteLine("sound: " + (clip != null ? clip.name : gameObject.name));
        }

        public void PlayDelayed(float delay)
        {
            if (delay <= 0) Play(); else Engine.Run(Delayed(delay));
        }

        System.Collections.IEnumerator Delayed(float delay)
        {
            yield return new WaitForSeconds(delay);
            Play();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Text : Component
    {
        public string text { get; set; }
    }
}
