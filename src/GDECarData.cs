/*
 * A plain data holder for a car's handling and speed values.
 */
namespace GameDataEditor
{
    public class GDECarData
    {
        public float handl;
        public float speed;
    }
}
