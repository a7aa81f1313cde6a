// Stand-in for Unity's UnityEngine.Object: a named engine object that compares equal to null once
// its scene is unloaded.
namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    public static bool operator ==(Object a, Object b)
    {
        return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    private static bool IsNull(Object o)
    {
        return ReferenceEquals(o, null) || o.destroyed;
    }

    // A prefab from Resources.Load is built fresh for each load, so instantiating activates it.
    public static Object Instantiate(Object original)
    {
        ((GameObject)original).SetActive(true);
        return original;
    }
}
