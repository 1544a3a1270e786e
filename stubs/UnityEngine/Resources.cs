// Stand-in for Unity's Resources folder and its prefab/asset serialization: Unity's asset pipeline can't be
// had here. Resources.Load reads `Resources/<path>.<ext>` beside the assembly in the plain JSON form
// DESIGN.md gives (.prefab: a GameObject tree; .asset: a ScriptableObject; .mat/.wav/.png: blank
// placeholders). Prefabs.Clone is Instantiate: it copies an object tree the way Unity serializes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (!s_loaded.TryGetValue(path, out asset))
            {
                asset = Prefabs.LoadFile(path);
                s_loaded[path] = asset;
            }
            return asset;
        }

        /// <summary>
        /// This stub casts whatever the untyped Load found. When files of several kinds share a
        /// path, LoadFile takes the first one in this order: .prefab, .asset, .mat, .wav, .png. If
        /// that first asset is not a T, the result is null, whereas Unity's typed Load returns the
        /// asset of type T at that path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    internal static class Prefabs
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static Dictionary<string, Type> s_types;

        internal static Object LoadFile(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".prefab"))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file + ".prefab")))
                {
                    List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();
                    GameObject root = Build(doc.RootElement, null, fields);
                    foreach (KeyValuePair<Component, JsonElement> f in fields)
                    {
                        SetMembers(f.Key, f.Value, root);
                    }
                    return root;
                }
            }
            if (File.Exists(file + ".asset"))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file + ".asset")))
                {
                    Object asset = (Object)Activator.CreateInstance(FindType(doc.RootElement.GetProperty("type").GetString()), true);
                    asset.name = name;
                    SetMembers(asset, doc.RootElement, null);
                    return asset;
                }
            }
            if (File.Exists(file + ".mat"))
            {
                return new Material(name);
            }
            Object blank = null;
            if (File.Exists(file + ".wav"))
            {
                blank = new AudioClip();
            }
            else if (File.Exists(file + ".png"))
            {
                blank = new Texture2D();
            }
            if ((object)blank != null)
            {
                blank.name = name;
            }
            return blank;
        }

        /// <summary>Builds one node: an inactive template outside every scene.</summary>
        private static GameObject Build(JsonElement node, Transform parent, List<KeyValuePair<Component, JsonElement>> fields)
        {
            GameObject go = new GameObject(node.GetProperty("name").GetString(), true);
            JsonElement v;
            if (node.TryGetProperty("tag", out v))
            {
                go.tag = v.GetString();
            }
            if (node.TryGetProperty("layer", out v))
            {
                go.layer = v.ValueKind == JsonValueKind.Number ? v.GetInt32() : LayerMask.NameToLayer(v.GetString());
            }
            if (node.TryGetProperty("active", out v))
            {
                go.m_activeSelf = v.GetBoolean();
            }
            if ((object)parent != null)
            {
                go.transform.m_parent = parent;
                parent.m_children.Add(go.transform);
            }
            if (node.TryGetProperty("position", out v))
            {
                go.transform.localPosition = (Vector3)Convert(typeof(Vector3), v, null);
            }
            if (node.TryGetProperty("rotation", out v))
            {
                go.transform.localRotation = Quaternion.Euler((Vector3)Convert(typeof(Vector3), v, null));
            }
            if (node.TryGetProperty("scale", out v))
            {
                go.transform.localScale = (Vector3)Convert(typeof(Vector3), v, null);
            }
            if (node.TryGetProperty("components", out v))
            {
                foreach (JsonElement c in v.EnumerateArray())
                {
                    Component component = go.AddComponentQuietly(FindType(c.GetProperty("type").GetString()));
                    fields.Add(new KeyValuePair<Component, JsonElement>(component, c));
                }
            }
            if (node.TryGetProperty("children", out v))
            {
                foreach (JsonElement child in v.EnumerateArray())
                {
                    Build(child, go.transform, fields);
                }
            }
            return go;
        }

        private static Type FindType(string name)
        {
            if (s_types == null)
            {
                s_types = new Dictionary<string, Type>();
                try
                {
                    Assembly.Load("Assembly-CSharp");
                }
                catch (IOException)
                {
                }
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type t in asm.GetTypes())
                    {
                        if (typeof(Object).IsAssignableFrom(t) && !s_types.ContainsKey(t.Name))
                        {
                            s_types[t.Name] = t;
                        }
                    }
                }
            }
            Type found;
            if (!s_types.TryGetValue(name, out found))
            {
                throw new InvalidDataException("no type " + name);
            }
            return found;
        }

        /// <summary>Sets a component's or asset's fields (or settable properties) from JSON, by their C# names.</summary>
        private static void SetMembers(object target, JsonElement values, GameObject root)
        {
            foreach (JsonProperty p in values.EnumerateObject())
            {
                if (p.Name == "type")
                {
                    continue;
                }
                FieldInfo f = FindField(target.GetType(), p.Name);
                if (f != null)
                {
                    f.SetValue(target, Convert(f.FieldType, p.Value, root));
                    continue;
                }
                PropertyInfo prop = target.GetType().GetProperty(p.Name, Members);
                if (prop == null || !prop.CanWrite)
                {
                    throw new InvalidDataException(target.GetType().Name + " has no member " + p.Name);
                }
                prop.SetValue(target, Convert(prop.PropertyType, p.Value, root));
            }
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f;
                }
            }
            return null;
        }

        private static object Convert(Type type, JsonElement v, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            if (type == typeof(string))
            {
                return v.GetString();
            }
            if (type == typeof(bool))
            {
                return v.GetBoolean();
            }
            if (type.IsEnum)
            {
                return v.ValueKind == JsonValueKind.Number ? Enum.ToObject(type, v.GetInt32()) : Enum.Parse(type, v.GetString());
            }
            if (type.IsPrimitive)
            {
                return System.Convert.ChangeType(v.GetDouble(), type);
            }
            if (type == typeof(Vector3) || type == typeof(Color) || type == typeof(Quaternion))
            {
                List<float> n = new List<float>();
                foreach (JsonElement e in v.EnumerateArray())
                {
                    n.Add(e.GetSingle());
                }
                while (n.Count < 4)
                {
                    n.Add(n.Count == 3 ? 1f : 0f);
                }
                if (type == typeof(Vector3))
                {
                    return new Vector3(n[0], n[1], n[2]);
                }
                if (type == typeof(Quaternion))
                {
                    return Quaternion.Euler(new Vector3(n[0], n[1], n[2]));
                }
                return new Color(n[0], n[1], n[2], n[3]);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return Reference(type, v.GetString(), root);
            }
            if (type.IsArray)
            {
                List<object> items = Items(type.GetElementType(), v, root);
                Array array = Array.CreateInstance(type.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in Items(type.GetGenericArguments()[0], v, root))
                {
                    list.Add(item);
                }
                return list;
            }
            object value = Activator.CreateInstance(type, true);
            SetMembers(value, v, root);
            return value;
        }

        private static List<object> Items(Type itemType, JsonElement v, GameObject root)
        {
            List<object> items = new List<object>();
            foreach (JsonElement e in v.EnumerateArray())
            {
                items.Add(Convert(itemType, e, root));
            }
            return items;
        }

        /// <summary>"@path" is a Resources path; any other string is the path of a node in the same prefab ("" the root).</summary>
        private static Object Reference(Type type, string path, GameObject root)
        {
            Object target;
            if (path.StartsWith("@"))
            {
                target = Resources.Load(path.Substring(1));
            }
            else
            {
                Transform t = path == "" ? root.transform : root.transform.Find(path);
                if ((object)t == null)
                {
                    throw new InvalidDataException("no node " + path + " in " + root.name);
                }
                target = t.gameObject;
            }
            GameObject go = target as GameObject;
            if ((object)go != null && typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(type);
            }
            return target;
        }

        /// <summary>Instantiate: clones a GameObject tree (or a component's), copying what Unity serializes.</summary>
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            // In this stub, anything that is neither a GameObject nor a Component lands here, a
            // ScriptableObject among them. It throws the null-object error, whereas Unity's
            // Instantiate clones a ScriptableObject.
            if ((object)source == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            GameObject clone = CloneTree(source, map, pairs);
            clone.name = source.name + "(Clone)";
            foreach (Component c in pairs)
            {
                Copy(c, (Component)map[c], map, 0);
            }
            if ((object)parent != null)
            {
                clone.transform.m_parent = parent;
                parent.m_children.Add(clone.transform);
            }
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation.Value;
            }
            Host.WakeTree(clone);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<Component> pairs)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.m_activeSelf = source.m_activeSelf;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.m_components)
            {
                if (!(c is Transform) && !c.m_destroyed)
                {
                    map[c] = go.AddComponentQuietly(c.GetType());
                    pairs.Add(c);
                }
            }
            foreach (Transform child in source.transform.m_children)
            {
                Transform t = CloneTree(child.gameObject, map, pairs).transform;
                t.m_parent = go.transform;
                go.transform.m_children.Add(t);
            }
            return go;
        }

        /// <summary>Copies public fields and [SerializeField] private ones; the rest keep their initial values.</summary>
        private static void Copy(object from, object to, Dictionary<object, object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                    }
                }
            }
        }

        /// <summary>
        /// Every value type passes this check, so fields whose type is a struct without
        /// [Serializable] are copied too. Unity serializes a custom struct only when it carries
        /// [Serializable].
        /// </summary>
        private static bool Serializable(Type type)
        {
            if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return Serializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(type.GetGenericArguments()[0]);
            }
            return type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !type.IsAbstract;
        }

        private static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            // In this stub, a null field of a [Serializable] class stays null in the clone.
            // Unity's serializer gives such a field a new default instance instead.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object)
            {
                object mapped;
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            if (value is Array)
            {
                Array from = (Array)value;
                Array to = Array.CreateInstance(from.GetType().GetElementType(), from.Length);
                for (int i = 0; i < from.Length; i++)
                {
                    to.SetValue(CopyValue(from.GetValue(i), map, depth), i);
                }
                return to;
            }
            if (value is IList)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth));
                }
                return list;
            }
            if (depth > 10)
            {
                return null;
            }
            object copy = Activator.CreateInstance(value.GetType(), true);
            Copy(value, copy, map, depth + 1);
            return copy;
        }
    }
}
