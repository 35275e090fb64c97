// Stand-in for the Unity engine: a sound source that plays nothing and tells whether it is playing.
namespace UnityEngine;

public class AudioSource : Component
{
    public float volume = 1;
    public float pitch = 1;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}
