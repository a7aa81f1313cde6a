// Stand-in for the store's rating prompt: shows no prompt, writes a line and carries on.
public class RatemeLevelHandler
{
    private static RatemeLevelHandler instance = new RatemeLevelHandler();

    public static RatemeLevelHandler GetInstance()
    {
        return instance;
    }

    public void CompleteLevel(string level, System.Action done)
    {
        UnityEngine.Debug.Log("Rating prompt for level " + level + " (none shown)");
        done();
    }
}
