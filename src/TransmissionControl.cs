/// <summary>
/// One shared instance, created on the first GetInstance call, that carries a single moving flag.
/// </summary>
public class TransmissionControl
{
    private static TransmissionControl instance;

    public bool inMoving;

    public static TransmissionControl GetInstance()
    {
        if (instance == null)
        {
            instance = new TransmissionControl();
        }
        return instance;
    }
}
