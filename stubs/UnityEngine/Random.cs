// Stand-in for Unity's Random.
namespace UnityEngine;

public static class Random
{
    private static System.Random random = new System.Random();

    // The upper bound is excluded, as with Unity's int overload.
    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }
}
