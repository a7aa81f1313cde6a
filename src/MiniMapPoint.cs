/*
 * Tags an object for the minimap, with a colour that defaults to white.
 */
using UnityEngine;

public class MiniMapPoint : MonoBehaviour
{
    public Color uiColor = Color.white;
}
