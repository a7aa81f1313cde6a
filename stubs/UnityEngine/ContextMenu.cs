// Stand-in for Unity's [ContextMenu]: names an editor menu item for a method.
namespace UnityEngine;

public class ContextMenu : System.Attribute
{
    public string itemName;

    public ContextMenu(string itemName)
    {
        this.itemName = itemName;
    }
}
