// Stand-in for Unity's UI Button: nothing is drawn here, play's show reads it.
namespace UnityEngine.UI;

public class Button : Component
{
    public bool interactable = true;
}
