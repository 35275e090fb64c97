// Stand-in for the Unity engine: the transform of a UI element, with its scale.
namespace UnityEngine;

public class RectTransform : Transform
{
    public Vector3 localScale = new Vector3(1, 1, 1);
}
