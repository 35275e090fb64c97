// Stand-in for the Unity engine: an animation state machine, which does nothing here.
namespace UnityEngine;

public class Animator : Component
{
}
