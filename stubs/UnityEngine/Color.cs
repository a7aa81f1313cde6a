// Stand-in for Unity's Color.
namespace UnityEngine;

public record struct Color(float r, float g, float b, float a = 1)
{
    public static Color red
    {
        get { return new Color(1, 0, 0); }
    }

    public static Color green
    {
        get { return new Color(0, 1, 0); }
    }

    public static Color white
    {
        get { return new Color(1, 1, 1); }
    }

    public override string ToString()
    {
        // Prints the raw floats, where Unity formats each with three decimals.
        return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }
}
