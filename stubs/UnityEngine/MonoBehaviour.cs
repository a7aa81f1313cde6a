// Stand-in for Unity's MonoBehaviour and the host's frame loop: Awake, Start, Update and LateUpdate,
// and Invoke by method name in scaled time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    private static List<(MonoBehaviour target, string method, float due, float rate)> invokes = new();
    private static Dictionary<(Type, string), MethodInfo> methods = new();
    private bool awoken;
    private bool started;

    public void Invoke(string methodName, float time)
    {
        invokes.Add((this, methodName, Time.time + time, -1));
    }

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        invokes.Add((this, methodName, Time.time + time, repeatRate));
    }

    public static void print(object message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// OnEnable is never called here, whereas Unity calls it right after Awake on an enabled
    /// behaviour.
    /// </summary>
    internal void Wake()
    {
        if (!awoken)
        {
            awoken = true;
            Call("Awake");
        }
    }

    // Finds the method on the class or a base class, private ones too, as the engine does.
    internal void Call(string methodName, object value = null)
    {
        MethodInfo method;
        if (!methods.TryGetValue((GetType(), methodName), out method))
        {
            for (Type type = GetType(); method == null && type != null; type = type.BaseType)
            {
                method = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            }
            methods[(GetType(), methodName)] = method;
        }
        if (method == null)
        {
            return;
        }
        try
        {
            method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
        }
        catch (Exception e)
        {
            e = e.GetBaseException();
            Debug.Log(e.GetType().Name + " in " + GetType().Name + "." + methodName + ": " + e.Message);
        }
    }

    private bool Runs()
    {
        return this != null && enabled && gameObject.activeInHierarchy;
    }

    internal static void Frame()
    {
        List<MonoBehaviour> live = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour behaviour in live)
        {
            if (behaviour.Runs() && !behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }
        foreach (MonoBehaviour behaviour in live)
        {
            if (behaviour.Runs())
            {
                behaviour.Call("Update");
            }
        }
        foreach (var call in invokes.ToList())
        {
            if (call.target == null || call.due <= Time.time)
            {
                invokes.Remove(call);
            }
            if (call.target != null && call.due <= Time.time)
            {
                if (call.rate >= 0)
                {
                    invokes.Add((call.target, call.method, call.due + call.rate, call.rate));
                }
                call.target.Call(call.method);
            }
        }
        DG.Tweening.DOTween.Step();
        foreach (MonoBehaviour behaviour in live)
        {
            if (behaviour.Runs())
            {
                behaviour.Call("LateUpdate");
            }
        }
    }
}
