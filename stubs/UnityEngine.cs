// Stand-in for the Unity engine members that the project's scripts call. Unity is the host and is
// not rebuilt here: objects, components, their lifecycle and the Resources folder are plain C#
// objects, and the host's part (building the scene, running clicks) is played by example/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// A GameObject's copy gets copies of its components; objects they refer to stay shared.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)original.Clone();
        }

        internal virtual Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwoken;

        public GameObject gameObject => mGameObject;

        public Transform transform => mGameObject.transform;

        public override string name
        {
            get => mGameObject.name;
            set => mGameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.mGameObject = owner;
            copy.mAwoken = false;
            return copy;
        }

        /// <summary>
        /// Runs a lifecycle message (Awake, OnEnable, OnDisable) as Unity does, when the script has it.
        /// </summary>
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Awake runs when the object is first active, OnEnable and OnDisable when its active state
    /// changes, as in Unity; the host wires serialized fields while the object is still inactive.
    /// Every object here is a UI object, so its transform is a RectTransform.
    /// </summary>
    public class GameObject : Object
    {
        private readonly List<Component> mComponents = new List<Component>();
        private bool mActive = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
        }

        public Transform transform => (Transform)mComponents[0];

        public GameObject gameObject => this;

        public bool activeSelf => mActive;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in mComponents)
            {
                if (component is T result)
                {
                    return result;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (mActive == value)
            {
                return;
            }
            mActive = value;
            foreach (Component component in mComponents.ToArray())
            {
                Enable(component, value);
            }
        }

        internal override Object Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.mActive = false;
            for (int i = 1; i < mComponents.Count; i++)
            {
                copy.Attach(mComponents[i].CopyTo(copy));
            }
            copy.SetActive(mActive);
            return copy;
        }

        private void Attach(Component component)
        {
            component.mGameObject = this;
            mComponents.Add(component);
            if (mActive)
            {
                Enable(component, true);
            }
        }

        private static void Enable(Component component, bool value)
        {
            if (value && !component.mAwoken)
            {
                component.mAwoken = true;
                component.Send("Awake");
            }
            component.Send(value ? "OnEnable" : "OnDisable");
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> mChildren = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public int childCount => mChildren.Count;

        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.mChildren.Remove(this);
            parent = newParent;
            newParent?.mChildren.Add(this);
        }

        /// <summary>
        /// Finds a child by name, or a descendant by a path such as "a/b".
        /// </summary>
        public Transform Find(string path)
        {
            Transform result = this;
            foreach (string part in path.Split('/'))
            {
                result = result.mChildren.Find(child => child.name == part);
                if (result == null)
                {
                    break;
                }
            }
            return result;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition { get; set; }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The audio device is the host's: playing prints the clip's name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
            Console.WriteLine("[audio] " + clip?.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions mOptions = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, mOptions);
        }
    }

    /// <summary>
    /// Serves what a built game's Resources folders hold: the files copied beside the program under
    /// Resources/, and the prefabs that the host registers.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> mAssets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            mAssets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (mAssets.TryGetValue(path, out Object asset))
            {
                return asset as T;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            T loaded = (T)Activator.CreateInstance(typeof(T));
            loaded.name = Path.GetFileName(path);
            if (loaded is TextAsset textAsset)
            {
                textAsset.text = File.ReadAllText(files[0]);
            }
            return loaded;
        }
    }
}
