// Stand-in for the Unity engine: position and rotation, kept relative to the parent.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Vector3 local_position;
    internal Quaternion local_rotation = new Quaternion(0, 0, 0, 1);
    internal readonly List<Transform> children = new();
    Transform parent_transform;

    public string name { get => gameObject.name; set => gameObject.name = value; }
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }

    /// <summary>Setting the parent keeps the world position and rotation.</summary>
    public Transform parent
    {
        get => parent_transform;
        set
        {
            Vector3 world_position = position;
            Quaternion world_rotation = rotation;
            parent_transform?.children.Remove(this);
            parent_transform = value;
            value?.children.Add(this);
            position = world_position;
            rotation = world_rotation;
        }
    }

    public Vector3 position
    {
        // Positions carry no scale here, unlike Unity, where a parent's scale also stretches the
        // child's local offset.
        get => parent == null ? local_position : parent.position + parent.rotation * local_position;
        set => local_position = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion localRotation
    {
        get => local_rotation;
        set => local_rotation = value.normalized;
    }

    public Quaternion rotation
    {
        get => parent == null ? local_rotation : parent.rotation * local_rotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value);
    }

    /// <summary>Moves along the object's own axes.</summary>
    public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
}
