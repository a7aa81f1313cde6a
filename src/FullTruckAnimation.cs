/*
 * Fills the truck bed linearly over duration, reaching 0.5 after one of two seconds, then resets
 * and disables itself.
 */
using UnityEngine;

public class FullTruckAnimation : MonoBehaviour
{
    public float duration = 2f;

    private float passed;

    void Update()
    {
        passed += Time.deltaTime;
        GetComponentInChildren<DumpTruckArea>().pitArea.FreshValue(passed < duration ? passed / duration : 1);
        if (passed >= duration)
        {
            passed = 0;
            enabled = false;
        }
    }
}
