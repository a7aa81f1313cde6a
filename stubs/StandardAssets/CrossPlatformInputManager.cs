// Stand-in for the standard assets' CrossPlatformInputManager: the host sets the axes of the
// player's stick.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    private static Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string name)
    {
        float value;
        return axes.TryGetValue(name, out value) ? value : 0;
    }

    public static void SetAxis(string name, float value)
    {
        axes[name] = value;
    }
}
