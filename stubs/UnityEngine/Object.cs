// Stand-in for the Unity engine: the base of scene objects, with Instantiate and Destroy.
namespace UnityEngine;

public class Object
{
    /// <summary>Copies the object with its children and their components; the copy is active.</summary>
    public static GameObject Instantiate(GameObject original) => Engine.Copy(original);

    /// <summary>Removes the object and its children at the end of the frame.</summary>
    public static void Destroy(GameObject obj)
    {
        obj.destroyed = true;
        foreach (Transform child in obj.transform.children) Destroy(child.gameObject);
    }
}
