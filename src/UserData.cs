/// <summary>
/// A new record starts at level 1 and scene 1, with car Digger1 and no money.
/// </summary>
public class UserData
{
    public int nowlevel = 1;
    public string nowcar = "Digger1";
    public int money;
    public int nowScene = 1;
}
