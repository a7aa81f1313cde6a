using UnityEngine;

[System.Serializable]
public class SmoothFollowData
{
    public string name;
    public bool isFirstPerson;
    // Where the camera sits from the target.
    public Vector3 offset;
}
