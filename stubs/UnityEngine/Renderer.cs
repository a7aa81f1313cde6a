// Stand-in for Unity's Renderer: nothing is drawn here.
namespace UnityEngine;

public class Renderer : Component
{
    public Material material = new Material();
}
