/*
 * Switches the child MissionArrow into loader mode, aimed at the exit transform, which
 * MissionArrow.Update then follows.
 */
using UnityEngine;

public class ArrowTriger : MonoBehaviour
{
    public Transform exit;

    public MissionArrow GetArrowComponent
    {
        get
        {
            return GetComponentInChildren<MissionArrow>();
        }
    }

    public void ChangeTargetToExit()
    {
        GetArrowComponent.target = exit;
        GetArrowComponent.isloaderTarget = true;
    }
}
