// Stand-in for Unity's Material: keeps the colour and texture offset that would be drawn.
namespace UnityEngine;

public class Material : Object
{
    public Color color = Color.white;
    public Vector2 mainTextureOffset;

    public void SetColor(string propertyName, Color value)
    {
        color = value;
    }

    public void SetTextureOffset(string propertyName, Vector2 value)
    {
        mainTextureOffset = value;
    }
}
