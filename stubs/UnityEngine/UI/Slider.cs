// Stand-in for Unity's UI Slider: nothing is drawn here, play's show reads it.
namespace UnityEngine.UI;

public class Slider : Component
{
    public float value;
}
