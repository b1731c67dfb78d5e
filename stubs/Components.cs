// Stands in for the engine's sound, animation, physics and rendering components.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            bool silent = mute || AudioListener.pause || AudioListener.volume == 0;
            Console.WriteLine("sound " + name + ": " + clip.name + (silent ? " (silent)" : ""));
        }

        /// <summary>
        /// Stop has an empty body here. In Unity it halts the source's playback.
        /// </summary>
        public void Stop()
        {
        }
    }

    public class Animation : Component
    {
        public string playing, queued;

        public void Play(string clip)
        {
            playing = clip;
            queued = null;
        }

        public void PlayQueued(string clip)
        {
            queued = clip;
        }

        internal override string Describe()
        {
            return playing == null ? null : "anim " + playing + (queued == null ? "" : " then " + queued);
        }
    }

    public enum ForceMode { Impulse }

    /// <summary>
    /// A body of mass 1: the loop moves it by its velocity each step.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }

        internal override string Describe()
        {
            return "at " + transform.position + " turned " + transform.localEulerAngles + " moving " + velocity;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class MeshRenderer : Component
    {
        /// <summary>
        /// In Unity, isVisible is read-only and reports whether any camera renders the object. Here
        /// it is a plain field that starts true and is set by Host's visible command.
        /// </summary>
        public bool isVisible = true;

        internal override string Describe()
        {
            return isVisible ? null : "unseen";
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
