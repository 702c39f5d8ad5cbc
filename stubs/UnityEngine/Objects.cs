// Stand-in for the Unity engine's objects: game objects, components, the behaviours' loop, and the Resources folder
// (text assets are read from Resources/; prefabs, effects and clips are blank placeholders named by path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static T Instantiate<T>(T original) where T : Object
    {
        return new GameObject(original.name + "(Clone)") as T;
    }

    public static void Destroy(Object obj, float t = 0)
    {
        if (t > 0)
        {
            Time.After(t, () => Destroy(obj));
            return;
        }
        // Unlike Unity, which destroys objects at the end of the frame, this stub makes the object
        // test false at once; only the unparenting is put off, through a zero-delay timer.
        obj.destroyed = true;
        if (obj is GameObject go)
        {
            Time.After(0, () => go.transform.SetParent(null));
            go.components.ForEach(c => c.destroyed = true);
            go.transform.children.ToList().ForEach(c => Destroy(c.gameObject));
        }
    }
}

public class GameObject : Object
{
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject()
    {
        transform = new Transform { gameObject = this };
    }

    public GameObject(string name) : this()
    {
        this.name = name;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        if (c is MonoBehaviour b)
        {
            MonoBehaviour.all.Add(b);
            b.Call("Awake");
        }
        return c;
    }

    public T GetComponent<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault();
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    internal static List<MonoBehaviour> all = new List<MonoBehaviour>();
    private bool started;

    internal void Call(string method)
    {
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    internal void Tick()
    {
        if (!this)
        {
            all.Remove(this);
            return;
        }
        if (!started)
        {
            started = true;
            Call("Start");
        }
        Call("Update");
    }
}

public class Transform : Component
{
    public Vector3 position, localScale, localEulerAngles;
    public Transform parent;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition { get => position; set => position = value; }
    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }
}

public class Camera : Component
{
    public static Camera main;

    public Vector3 ScreenToWorldPoint(Vector3 p)
    {
        // Unlike Unity, which maps the point through the camera's position, rotation and
        // projection, this stub ignores the camera and puts screen offsets from the centre onto
        // the x-z plane at 36 pixels per unit, with y = 0.
        return new Vector3((p.x - Screen.width / 2f) / 36f, 0, (p.y - Screen.height / 2f) / 36f);
    }
}

public class ParticleSystem : Component
{
    public void Play() { }
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume;

    public void Play() => Debug.Log("AudioSource: play " + clip?.name + " volume " + volume);
    public void Stop() => Debug.Log("AudioSource: stop " + clip?.name);
}

public class TextAsset : Object
{
    public string text;
}

public static class Resources
{
    public static T Load<T>(string path) where T : Object, new()
    {
        T asset = new T { name = path };
        if (asset is TextAsset t)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            t.text = File.ReadAllText(Directory.GetFiles(dir, Path.GetFileName(path) + ".*")[0]);
        }
        return asset;
    }

    public static Object Load(string path) => Load<GameObject>(path);
}
