/*
 * Stores the fill and shows it by setting the object's local y scale.
 */
using UnityEngine;

public class PitArea : MonoBehaviour
{
    // 0 empty, 1 full.
    public float fill;

    public void FreshValue(float value)
    {
        fill = value;
        transform.localScale = new Vector3(transform.localScale.x, value, transform.localScale.z);
    }
}
