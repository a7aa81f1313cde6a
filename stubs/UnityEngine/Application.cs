// Stand-in for Unity's Application: loading a scene destroys the objects of the last one and builds
// the new one from the builder that the host registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Application
{
    public static string loadedLevelName;
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

    public static void LoadLevel(string name)
    {
        foreach (GameObject gameObject in GameObject.all)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(component => component.destroyed = true);
        }
        GameObject.all.Clear();
        loadedLevelName = name;
        Debug.Log("Scene " + name + " loaded");
        scenes[name]();
    }
}
