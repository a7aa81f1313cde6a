// Stand-in for Unity's Vector3.
namespace UnityEngine;

/// <summary>
/// Equality here is exact, field by field, whereas Unity's == also counts nearly equal vectors as
/// equal.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero
    {
        get { return new Vector3(0, 0, 0); }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ", " + z + ")";
    }
}
