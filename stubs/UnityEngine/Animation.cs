// Stand-in for the Unity engine: an animation player that moves nothing and tells what it last played.
namespace UnityEngine;

public class Animation : Component
{
    /// <summary>null until played; "" for the default clip.</summary>
    public string last_played { get; private set; }

    public void Play() => last_played = "";
    public void Play(string animation) => last_played = animation;
}
