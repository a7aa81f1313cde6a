// Stand-in for Unity's UI Image: nothing is drawn here, play's show reads it.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color = Color.white;
}
