// Stand-in for the Unity engine, not a rebuild. This file: the built-in components and assets the
// scripts use. Nothing is drawn or heard: renderers keep their state, and a one-shot sound is
// printed as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Gradient : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public Gradient colorGradient { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    /// <summary>
    /// Keeps the parameters the scripts set; no animation plays.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        /// <summary>
        /// Any name is accepted and kept here, while Unity only sets parameters defined in the
        /// controller and warns about others.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            parameters[name] = value.ToString();
        }

        public bool GetBool(string name)
        {
            string value;
            return parameters.TryGetValue(name, out value) && value == true.ToString();
        }

        public void SetTrigger(string name)
        {
            parameters[name] = "trigger";
        }

        public void Rebind()
        {
            parameters.Clear();
        }

        public override string ToString()
        {
            return string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop in this stub, since no clip plays out; in Unity it turns
        /// false when a non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("PlayOneShot " + clip.name + " " + volumeScale.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Emitted particles live one second of game time.
    /// </summary>
    public class ParticleSystem : Component
    {
        static readonly List<ParticleSystem> systems = new List<ParticleSystem>();
        readonly List<float> lifetimes = new List<float>();

        public ParticleSystem()
        {
            systems.Add(this);
        }

        public int particleCount
        {
            get { return lifetimes.Count; }
        }

        /// <summary>
        /// Emit adds particles without limit here, whereas Unity stops at the system's
        /// maxParticles.
        /// </summary>
        public void Emit(int count)
        {
            lifetimes.AddRange(Enumerable.Repeat(1f, count));
        }

        internal static void Simulate(float deltaTime)
        {
            systems.RemoveAll(system => system.destroyed);
            foreach (ParticleSystem system in systems)
            {
                for (int i = 0; i < system.lifetimes.Count; i++)
                    system.lifetimes[i] -= deltaTime;
                system.lifetimes.RemoveAll(lifetime => lifetime <= 1e-4f);
            }
        }
    }

    /// <summary>
    /// An orthographic camera of size 5 over a 1080 x 1920 screen.
    /// </summary>
    public class Camera : Behaviour
    {
        const float size = 5, width = 1080, height = 1920;

        /// <summary>
        /// The first enabled camera whose object is active and tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return GameObject.all.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        /// <summary>
        /// Both conversions ignore the camera's rotation, which Unity applies; here only its
        /// position counts.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * size / height;
            return new Vector3(transform.position.x + (position.x - width / 2) * unitsPerPixel, transform.position.y + (position.y - height / 2) * unitsPerPixel, transform.position.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = height / (2 * size);
            return new Vector3(width / 2 + (position.x - transform.position.x) * pixelsPerUnit, height / 2 + (position.y - transform.position.y) * pixelsPerUnit, position.z - transform.position.z);
        }
    }
}
