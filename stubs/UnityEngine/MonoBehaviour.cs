// Stand-in for the Unity engine: a script, whose Start, Update and OnTrigger events the Engine calls.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}
