// Stand-in for the Unity engine: a sound clip, with no sound.
namespace UnityEngine;

public class AudioClip : Object
{
}
