// Stand-in for Unity's Transform: position, angles and scale, and the parent and children of an
// object.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    public Vector3 localPosition;
    public Vector3 eulerAngles;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public List<Transform> children = new List<Transform>();
    private Transform parentTransform;

    /// <summary>
    /// Adds only the parent's position, whereas Unity also applies the parent's rotation and scale.
    /// </summary>
    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }

    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public Transform FindChild(string name)
    {
        return children.Find(child => child.name == name);
    }
}
