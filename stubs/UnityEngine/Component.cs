// Stand-in for Unity's Component: a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public override string name
    {
        get { return gameObject.name; }
        set { gameObject.name = value; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>()
    {
        return gameObject.GetComponentInChildren<T>();
    }

    /// <summary>
    /// Unlike Unity's default, no error is logged when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        gameObject.SendMessage(methodName, value);
    }
}
