// Stand-in for the Unity engine: a trigger box, centred on its object; the Engine reports overlaps.
namespace UnityEngine;

public class Collider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);
}
