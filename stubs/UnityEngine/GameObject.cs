// Stand-in for Unity's GameObject: holds components and children, and wakes its behaviours when it
// becomes active.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    public static List<GameObject> all = new List<GameObject>();

    public List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public GameObject gameObject
    {
        get { return this; }
    }

    public bool activeInHierarchy
    {
        get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        if (activeInHierarchy)
        {
            Wake();
        }
    }

    private void Wake()
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            behaviour.Wake();
        }
        foreach (Transform child in transform.children.ToList())
        {
            if (child.gameObject.activeSelf)
            {
                child.gameObject.Wake();
            }
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        if (component is MonoBehaviour behaviour && activeInHierarchy)
        {
            behaviour.Wake();
        }
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Searches inactive children too, unlike Unity's overload without arguments, which skips
    /// inactive objects.
    /// </summary>
    public T GetComponentInChildren<T>()
    {
        T found = GetComponent<T>();
        foreach (Transform child in transform.children)
        {
            if (found == null)
            {
                found = child.gameObject.GetComponentInChildren<T>();
            }
        }
        return found;
    }

    /// <summary>
    /// Matches whole names only; unlike Unity, a name containing a slash is not followed as a path.
    /// </summary>
    public static GameObject Find(string name)
    {
        return all.FirstOrDefault(g => g.name == name && !g.destroyed && g.activeInHierarchy);
    }

    // Calls the method of that name on each behaviour, with the argument when it takes one.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            behaviour.Call(methodName, value);
        }
    }
}
