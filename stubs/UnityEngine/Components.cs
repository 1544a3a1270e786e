// Stand-in for Unity's built-in components and assets (Renderer, Material, AudioSource, Rigidbody, Collider,
// Camera, Animator, ScriptableObject, Physics): Unity can't be had here. Plain: no renderer, no audio device,
// and physics only as far as raycasts against boxes and bodies that fall and come to rest on them (contacts
// come from the player's `touch`). They keep their values; sounds print `sound: CLIP` when heard.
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

    /// <summary>Keeps velocity and flags; AddForce changes the velocity; Physics moves it each fixed step.</summary>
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
        public Vector3 center;
        public Vector3 size = Vector3.one;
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

    /// <summary>Raycasts against the box colliders; bodies fall, move by their velocity and rest on what is below them.</summary>
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(ray, out hitInfo, maxDistance, layerMask, true);
        }

        /// <summary>The nearest enabled box on a layer of the mask (a trigger only when asked) that the ray meets within
        /// maxDistance; a ray that starts inside a box misses it.</summary>
        private static bool Cast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, bool triggers)
        {
            hitInfo = new RaycastHit();
            float nearest = 2f;
            foreach (GameObject go in Host.Objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || (box.isTrigger && !triggers) || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
                {
                    continue;
                }
                Vector3 half = box.size / 2;
                Vector3 a = go.transform.InverseTransformPoint(ray.origin) - box.center;
                Vector3 b = go.transform.InverseTransformPoint(ray.origin + ray.direction * maxDistance) - box.center;
                float enter = 0f, exit = 1f;
                bool inside = Mathf.Abs(a.x) <= half.x && Mathf.Abs(a.y) <= half.y && Mathf.Abs(a.z) <= half.z;
                if (!inside && Slab(a.x, b.x, half.x, ref enter, ref exit) && Slab(a.y, b.y, half.y, ref enter, ref exit)
                    && Slab(a.z, b.z, half.z, ref enter, ref exit) && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.point = ray.origin + ray.direction * (enter * maxDistance);
                }
            }
            return nearest <= 1f;
        }

        /// <summary>Narrows [enter, exit], the part of the segment a→b (0..1) between -half and half on one axis.</summary>
        private static bool Slab(float a, float b, float half, ref float enter, ref float exit)
        {
            float d = b - a;
            if (d == 0)
            {
                return Mathf.Abs(a) <= half;
            }
            float t1 = (-half - a) / d, t2 = (half - a) / d;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }

        /// <summary>One fixed step: each body that is not kinematic gains gravity (when useGravity) and moves by its
        /// velocity; a move down into a non-trigger collider below its box ends on top of that collider.</summary>
        internal static void Simulate(float step)
        {
            foreach (GameObject go in Host.Objects)
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic || !go.activeInHierarchy)
                {
                    continue;
                }
                if (body.useGravity)
                {
                    body.velocity = body.velocity + gravity * step;
                }
                Transform t = go.transform;
                BoxCollider own = go.GetComponent<BoxCollider>();
                Vector3 half = own == null ? Vector3.zero : own.size / 2, center = own == null ? Vector3.zero : own.center;
                float bottom = half.y * t.lossyScale.y, top = float.NegativeInfinity;
                Vector3 move = body.velocity * step;
                RaycastHit hit;
                // The body's bottom face (its middle and four corners) sweeps down by the move.
                foreach (Vector3 corner in new[] { Vector3.zero, new Vector3(-1, 0, -1), new Vector3(-1, 0, 1), new Vector3(1, 0, -1), new Vector3(1, 0, 1) })
                {
                    if (move.y < 0 && Cast(new Ray(t.TransformPoint(center + Vector3.Scale(corner, half)), Vector3.down), out hit, bottom - move.y, ~0, false))
                    {
                        top = Math.Max(top, hit.point.y);
                    }
                }
                if (top > float.NegativeInfinity)
                {
                    move.y = top + bottom - t.TransformPoint(center).y;
                    body.velocity.y = 0;
                }
                t.position = t.position + move;
            }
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
