// Stand-in for the Unity engine: the host's part. It runs frames of the scene and clears it between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public double resume_at;
        public int frame;
    }

    internal static readonly List<GameObject> objects = new();
    static readonly List<Routine> routines = new();
    static HashSet<(Collider, Collider)> contacts = new();
    static double clock;
    static int frame;

    /// <summary>
    /// One frame: Start for new scripts, trigger contacts, Update, due coroutines, then destroyed
    /// objects leave the scene and the frame's key presses end.
    /// </summary>
    public static void Frame(float seconds)
    {
        frame++;
        Time.deltaTime = seconds * Time.timeScale;
        clock += Time.deltaTime;
        List<MonoBehaviour> starting;
        while ((starting = Running<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0)
            foreach (MonoBehaviour behaviour in starting)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        Touch();
        foreach (MonoBehaviour behaviour in Running<MonoBehaviour>().Where(b => b.started).ToList()) Call(behaviour, "Update");
        foreach (Routine routine in routines.Where(r => r.frame < frame && clock >= r.resume_at - 1e-6).ToList()) Step(routine);
        foreach (GameObject gone in objects.Where(o => o.destroyed).ToList())
        {
            objects.Remove(gone);
            gone.transform.parent?.children.Remove(gone.transform);
        }
        routines.RemoveAll(r => r.owner.gameObject.destroyed);
        Input.pressed.Clear();
        Input.released.Clear();
    }

    /// <summary>Empties the scene and resets time scale and input, for a new run.</summary>
    public static void Clear()
    {
        objects.Clear();
        routines.Clear();
        contacts.Clear();
        clock = 0;
        frame = 0;
        Time.timeScale = 1;
        Time.deltaTime = 0;
        Input.pressed.Clear();
        Input.released.Clear();
        Input.axes.Clear();
        Input.acceleration = new Vector3();
    }

    /// <summary>The components of type T on the scene's active objects.</summary>
    static IEnumerable<T> Running<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

    /// <summary>Calls a script's method if it has one; an IEnumerator result runs as a coroutine.</summary>
    internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
    {
        MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null, Array.ConvertAll(args, arg => arg.GetType()), null);
        try
        {
            if (method?.Invoke(behaviour, args) is IEnumerator steps) Run(behaviour, steps);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine($"{behaviour.GetType().Name}.{name}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
        }
    }

    internal static void Run(MonoBehaviour owner, IEnumerator steps)
    {
        Routine routine = new Routine { owner = owner, steps = steps };
        routines.Add(routine);
        Step(routine);
    }

    static void Step(Routine routine)
    {
        bool more = false;
        try
        {
            more = routine.steps.MoveNext();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"{routine.owner.GetType().Name} coroutine: {e.GetType().Name}: {e.Message}");
        }
        if (!more)
        {
            routines.Remove(routine);
            return;
        }
        routine.frame = frame;
        routine.resume_at = clock + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
    }

    /// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects when their boxes start or stop overlapping.</summary>
    static void Touch()
    {
        List<Collider> colliders = Running<Collider>().ToList();
        HashSet<(Collider, Collider)> now = new();
        // Here any two boxes under different root objects raise trigger events once a frame before
        // Update, with no Rigidbody or isTrigger needed; Unity needs a trigger collider and a
        // Rigidbody on one side, and sends these events from its physics step.
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
                if (Root(colliders[i]) != Root(colliders[j]) && Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
        foreach ((Collider a, Collider b) in now.Except(contacts)) Tell("OnTriggerEnter", a, b);
        foreach ((Collider a, Collider b) in contacts.Except(now).Where(pair => !pair.Item1.gameObject.destroyed && !pair.Item2.gameObject.destroyed))
            Tell("OnTriggerExit", a, b);
        contacts = now;
    }

    static Transform Root(Collider collider)
    {
        Transform root = collider.transform;
        while (root.parent != null) root = root.parent;
        return root;
    }

    static bool Overlap(Collider a, Collider b)
    {
        Vector3 gap = a.transform.position - b.transform.position;
        // The boxes are compared on the world axes, so rotation is ignored, unlike Unity's
        // BoxCollider, which turns with its object.
        return Math.Abs(gap.x) * 2 < a.size.x + b.size.x && Math.Abs(gap.y) * 2 < a.size.y + b.size.y && Math.Abs(gap.z) * 2 < a.size.z + b.size.z;
    }

    static void Tell(string name, Collider a, Collider b)
    {
        foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, name, b);
        foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, name, a);
    }

    /// <summary>
    /// Instantiate's copy: the object with its children, each component's public serialized fields,
    /// and references into the original pointed into the copy. The copy keeps the name and is active.
    /// </summary>
    internal static GameObject Copy(GameObject original)
    {
        Dictionary<Object, Object> map = new();
        GameObject copy = Clone(original, null, map);
        // Here a copy of an inactive prefab always comes out active and keeps the original name,
        // unlike Unity, whose copy keeps the original's active state and gets "(Clone)" added to
        // its name.
        copy.active = true;
        foreach ((Object from, Object to) in map.Where(pair => pair.Key is Component))
            foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                field.SetValue(to, Remap(field.GetValue(from), map));
        return copy;
    }

    static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
    {
        GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
        {
            tag = original.tag,
            active = original.active,
        };
        copy.transform.parent = parent;
        copy.transform.local_position = parent == null ? original.transform.position : original.transform.local_position;
        copy.transform.local_rotation = parent == null ? original.transform.rotation : original.transform.local_rotation;
        map[original] = copy;
        map[original.transform] = copy.transform;
        foreach (Component component in original.components.Skip(1))
            map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
        foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform, map);
        return copy;
    }

    static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object[] array)
        {
            Object[] copy = (Object[])array.Clone();
            for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
            return copy;
        }
        return value is Object original && map.TryGetValue(original, out Object mapped) ? mapped : value;
    }
}
