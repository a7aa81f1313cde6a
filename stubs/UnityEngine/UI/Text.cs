// Stand-in for Unity's UI Text: nothing is drawn here, play's show reads it.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}
