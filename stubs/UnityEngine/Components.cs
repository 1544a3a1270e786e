// Stand-in for Unity's built-in components and assets (Renderer, Material, AudioSource, Rigidbody, Collider,
// Camera, Animator, ScriptableObject, Physics): Unity can't be had here. Plain: no renderer, no physics
// solver, no audio device. They keep their values; sounds print `sound: CLIP` when heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

        public int renderQueue;

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            m_colors = new Dictionary<string, Color>(source.m_colors);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string propertyName, Color value)
        {
            m_colors[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            return m_colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class Renderer : Component
    {
        [SerializeField]
        private Material m_Material;
        private bool m_instanced;

        /// <summary>The renderer's own copy of its material, made on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!m_instanced && (object)m_Material != null)
                {
                    m_Material = new Material(m_Material);
                }
                m_instanced = true;
                return m_Material;
            }
            set
            {
                m_Material = value;
                m_instanced = true;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake;
        private bool m_playing;

        public bool isPlaying { get { return m_playing; } }

        private void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        public void Play()
        {
            m_playing = (object)clip != null;
            Sound(clip, "");
        }

        public void Pause()
        {
            m_playing = false;
            Sound(clip, " paused");
        }

        public void UnPause()
        {
            m_playing = (object)clip != null;
            Sound(clip, "");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Sound(oneShot, "");
        }

        /// <summary>Prints what is heard: nothing when muted or at volume 0.</summary>
        private void Sound(AudioClip c, string what)
        {
            if ((object)c != null && !mute && volume > 0f)
            {
                Console.WriteLine("sound: " + c.name + what);
            }
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        private const float PixelsPerUnit = 100f;

        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>Maps world units around the camera's position onto the 1080 x 1920 screen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
        }
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    /// <summary>Keeps velocity and flags; AddForce changes the velocity; nothing moves by itself.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.deltaTime) / mass;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        private GameObject m_gameObject;

        internal Collision(GameObject gameObject)
        {
            m_gameObject = gameObject;
        }

        public Transform transform { get { return m_gameObject.transform; } }
    }

    /// <summary>Raycasts report no hit: there is no physics solver here.</summary>
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public struct LayerMask
    {
        private static List<string> s_layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>Unity's built-in layers; the project's own (e.g. "Ground") are numbered from 8 on.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!s_layers.Contains(layerName))
            {
                s_layers.Add(layerName);
            }
            return s_layers.IndexOf(layerName);
        }
    }
}
