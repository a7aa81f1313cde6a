/*
 * Turns the arrow about the vertical axis toward its aim each frame. The aim is lookTarget
 * normally and target in loader mode, where the arrow also moves onto followtarget.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour
{
    public Transform lookTarget;

    // Loader mode: stays on followtarget and points at target.
    public Transform followtarget;
    public Transform target;
    public bool isloaderTarget;

    public Color color = Color.green;

    public void ChangeColor(Color newColor)
    {
        color = newColor;
    }

    public void Update()
    {
        if (isloaderTarget && followtarget != null)
        {
            transform.position = followtarget.position;
        }
        Transform aim = isloaderTarget ? target : lookTarget;
        if (aim != null)
        {
            Vector3 direction = aim.position - transform.position;
            // Atan2(x, z) gives the heading from +z, so a target straight along +x yields 90
            // degrees.
            transform.eulerAngles = new Vector3(0, (float)(System.Math.Atan2(direction.x, direction.z) * 180 / System.Math.PI), 0);
        }
    }
}
