// Stand-in for UnityEngine.LogType: kinds of log messages.
namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}
