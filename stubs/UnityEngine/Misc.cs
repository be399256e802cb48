// Stand-in for the Unity engine (UnityEngine): Animator, audio, physics bits and WWW; they keep their values and make no sound or motion.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Parameters set so far (a trigger is stored as true); a new dictionary on each write, so clones never share one.
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string playing;
        public float speed = 1f;

        void Set(string name, object value) { parameters = new Dictionary<string, object>(parameters) { [name] = value }; }
        public void SetTrigger(string name) => Set(name, true);
        public void ResetTrigger(string name) => Set(name, false);
        public void SetBool(string name, bool value) => Set(name, value);
        public void SetInteger(string name, int value) => Set(name, value);
        public void SetFloat(string name, float value) => Set(name, value);
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void Play(string stateName) { playing = stateName; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute, loop;
        bool playing;
        public bool isPlaying => playing;
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class Rigidbody : Component { }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    // Reads file:// URLs and plain paths at once; there is no network on this machine.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public readonly string url;
        public readonly string error;
        public readonly byte[] bytes;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                else if (url.Contains("://")) error = "no network";
                else bytes = File.ReadAllBytes(url);
            }
            catch (Exception e) { error = e.Message; }
        }

        public bool isDone => true;
        public override bool keepWaiting => false;
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                if (bytes != null) t.LoadImage(bytes);
                return t;
            }
        }
        public void Dispose() { }
    }
}
