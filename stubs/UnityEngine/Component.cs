// Stand-in for the Unity engine: a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
}
