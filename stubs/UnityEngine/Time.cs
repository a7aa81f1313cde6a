// Stand-in for Unity's Time, and the host's clock: Advance runs the game on in frames of 0.02 s.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
    public static float unscaledDeltaTime;
    public static float time;
    public static float timeScale = 1;

    public static void Advance(float seconds)
    {
        for (int frame = (int)System.Math.Round(seconds * 50); frame > 0; frame--)
        {
            unscaledDeltaTime = 0.02f;
            deltaTime = 0.02f * timeScale;
            time += deltaTime;
            MonoBehaviour.Frame();
        }
    }
}
