namespace Lib
{
    /// <summary>
    /// A toast handed to the browser host.
    /// </summary>
    public class ToastMessage
    {
    }
}
