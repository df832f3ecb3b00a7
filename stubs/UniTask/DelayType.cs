// Stand-in for Cysharp.Threading.Tasks.DelayType: which clock UniTask.Delay counts.
namespace Cysharp.Threading.Tasks
{
    public enum DelayType
    {
        DeltaTime,
        UnscaledDeltaTime,
        Realtime
    }
}
