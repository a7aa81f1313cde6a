// Stand-in for Unity's Resources: each load builds a fresh, inactive prefab from the builder that
// the host registered for its path.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Resources
{
    public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

    public static Object Load(string path)
    {
        Func<GameObject> build;
        return prefabs.TryGetValue(path, out build) ? build() : null;
    }
}
