/*
 * Marks a loader's shovel and holds its fill as a PitArea.
 */
using UnityEngine;

public class LoaderArea : MonoBehaviour
{
    public PitArea pitArea;
}
