namespace EvdaDex.Classes
{
    /// <summary>
    /// Firebase's reply to a push; PushCL reads nothing from it.
    /// </summary>
    public class FCMResponse
    {
    }
}
