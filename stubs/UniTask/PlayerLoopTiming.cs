// Stand-in for Cysharp.Threading.Tasks.PlayerLoopTiming: the points of the engine's frame at which a wait is checked.
namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming
    {
        Update = 5,
        PostLateUpdate = 12
    }
}
