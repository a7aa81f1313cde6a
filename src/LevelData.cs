public class LevelData
{
    public float Time;
    // Time left needed for star 1, 2 and 3.
    public float g1st;
    public float g2st;
    public float g3st;
    // Coins per star.
    public int money;
    public int itemBounsRatio;
    public int belongscene;
    public int nowStars;
    public bool isunlcok;
}
