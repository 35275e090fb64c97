// Stand-in for the Unity engine: SendMessage's option; a missing receiver is never an error here.
namespace UnityEngine;

public enum SendMessageOptions { DontRequireReceiver }
