/*
 * Shows a count as the text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionInfo : MonoBehaviour
{
    public void FreshInfo(int count)
    {
        GetComponent<Text>().text = count.ToString();
    }
}
