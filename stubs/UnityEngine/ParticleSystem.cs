// Stand-in for Unity's ParticleSystem: nothing is drawn here, its state is kept.
namespace UnityEngine;

public class ParticleSystem : Component
{
    public bool isPlaying;
    public float startSize = 1;

    public void Play()
    {
        isPlaying = true;
    }

    public void Stop()
    {
        isPlaying = false;
    }
}
