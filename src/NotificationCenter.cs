using UnityEngine;
using System.Collections.Generic;

public class NotificationCenter
{
    public static NotificationCenter DefaultCenter = new NotificationCenter();

    private List<KeyValuePair<string, Component>> observers = new List<KeyValuePair<string, Component>>();

    public class Notification
    {
        public Component sender;
        public string name;
    }

    /// <summary>
    /// On each post of that name, the observer's method of the same name is called by SendMessage.
    /// </summary>
    public void AddObserver(Component observer, string name)
    {
        observers.Add(new KeyValuePair<string, Component>(name, observer));
    }

    public void AddObserver(Component observer, System.Action<Notification> method)
    {
        AddObserver(observer, method.Method.Name);
    }

    public void PostNotification(Component sender, string name)
    {
        Debug.Log("Notification " + name);
        // Observers of an unloaded scene are destroyed and compare equal to null.
        observers.RemoveAll(observer => observer.Value == null);
        Notification note = new Notification { sender = sender, name = name };
        foreach (KeyValuePair<string, Component> observer in observers.FindAll(observer => observer.Key == name))
        {
            observer.Value.SendMessage(name, note);
        }
    }
}
