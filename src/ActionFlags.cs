/// <summary>
/// An enum whose only member is None, with value zero.
/// </summary>
public enum ActionFlags
{
    None
}
