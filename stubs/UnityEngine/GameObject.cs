// Stand-in for the Unity engine: an object of the scene, holding its Transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    internal bool active = true;
    internal bool destroyed;

    /// <summary>An object made with typeof(RectTransform) gets a RectTransform as its transform.</summary>
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        Attach(transform);
        foreach (Type type in components.Where(type => type != typeof(RectTransform)))
            Attach((Component)Activator.CreateInstance(type));
        Engine.objects.Add(this);
    }

    internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

    internal Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => active = value;

    /// <summary>Calls the named method, public or not, on every script of this object.</summary>
    public void SendMessage(string methodName, SendMessageOptions options)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, methodName);
    }
}
