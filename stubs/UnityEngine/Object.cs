// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour): no physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static void Destroy(Object o) => Host.doomed.Add(o);

    public static void DontDestroyOnLoad(Object o)
    {
        if (o is GameObject g) g.kept = true;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
    {
        GameObject clone = Clone(original, parent);
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }

    static GameObject Clone(GameObject original, Transform parent)
    {
        var clone = new GameObject(original.name) { tag = original.tag };
        Transform from = original.transform, to = clone.transform;
        to.parent = parent;
        to.localPosition = from.localPosition;
        to.rotation = from.rotation;
        to.localScale = from.localScale;
        // Components are copied member by member, so a copy's reference fields still point at the
        // original's targets, even at objects inside the prefab, which Unity remaps to the new
        // copies.
        foreach (Component c in original.components.Where(c => c != from))
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        foreach (Transform child in from.children) Clone(child.gameObject, to);
        return clone;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.Objects.Add(this);
    }

    /// <summary>
    /// An undefined tag simply gives null here, where Unity throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Host.Objects.FirstOrDefault(g => g.tag == tag);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    /// <summary>
    /// A message that no component receives is dropped silently here; by default Unity logs an
    /// error, and there only MonoBehaviours receive messages.
    /// </summary>
    public void SendMessage(string method, object value)
    {
        foreach (Component c in components.ToArray()) Host.Send(c, method, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void Invoke(string method, float time) => StartCoroutine(Later(method, time));

    IEnumerator Later(string method, float time)
    {
        yield return new WaitForSeconds(time);
        Host.Send(this, method, null);
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) Host.routines.Add((this, routine));
    }
}

public class Transform : Component
{
    public Vector3 localPosition, localScale = Vector3.one;
    public Quaternion rotation;
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public Vector3 position
    {
        // Adds only the parent's position and ignores its rotation and scale, which Unity applies.
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }

    public Vector3 localEulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public Vector3 lossyScale => localScale;

    public void Translate(Vector3 translation) => localPosition = localPosition + translation;
}
