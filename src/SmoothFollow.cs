/*
 * Each LateUpdate, places this object at the target's position plus the offset of the current
 * named view. Views are switched by name either at once or after a fade: the name is stored, and
 * ChangeToFadeView, whose name is passed to FadeEffect.DoFade, applies it when called.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;

    public List<SmoothFollowData> views = new List<SmoothFollowData>();

    public SmoothFollowData current;

    private string fadeViewName;

    public SmoothFollowData ReturnCamera(string name)
    {
        // Gives null when no view has that name; with duplicate names the first in the list is
        // returned.
        return views.Find(view => view.name == name);
    }

    public void ChangeCameraByName(string name)
    {
        SmoothFollowData view = ReturnCamera(name);
        if (view != null)
        {
            current = view;
        }
    }

    public void ChangeCameraByNameWithFade(string name, float fade, float hold)
    {
        fadeViewName = name;
        FadeEffect.DoFade(fade, gameObject, "ChangeToFadeView", hold);
    }

    void ChangeToFadeView()
    {
        ChangeCameraByName(fadeViewName);
    }

    void LateUpdate()
    {
        if (target != null && current != null)
        {
            transform.position = target.position + current.offset;
        }
    }
}
