// Stand-in for the Unity engine (not Unity's code): the animator with clip events in place of the
// scenes' animation clips, the speaker that prints what it plays, and the art types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1;
        // Set by the host: a state ("State=False", or a name given to Play) to the method its clip calls at its end.
        public Dictionary<string, string> events = new Dictionary<string, string>();
        Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => values[name] = value;
        public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetBool(string name, bool value)
        {
            values[name] = value;
            Play(name + "=" + value);
        }

        // The clip ends 0.5 s later in unscaled time; its event goes to this object if it is active then.
        public void Play(string stateName)
        {
            if (events.TryGetValue(stateName, out var method))
                Engine.After(0.5f, true, () => { if (gameObject.activeInHierarchy) gameObject.SendMessage(method); });
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound " + clip.name + " " + volume * volumeScale);
        public void Play() => Console.WriteLine("music " + clip.name + " " + volume);
        public void Pause() => Console.WriteLine("music paused");
        public void UnPause() => Console.WriteLine("music resumed " + volume);
    }
}
