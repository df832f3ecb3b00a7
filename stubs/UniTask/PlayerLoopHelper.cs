// Stand-in for Cysharp.Threading.Tasks.PlayerLoopHelper: runs UniTask's waits as steps of the engine stand-in's frame loop.
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    internal static class PlayerLoopHelper
    {
        private const int PollMilliseconds = 16;

        internal static bool HasLoop => PlayerLoopRunner.Context != null;

        internal static UniTask WaitUntil(PlayerLoopTiming timing, Func<bool> done, CancellationToken cancellationToken) =>
            WaitUntil(timing == PlayerLoopTiming.PostLateUpdate ? PlayerLoopPhase.LateUpdate : PlayerLoopPhase.Update, done, cancellationToken);

        internal static UniTask WaitUntil(PlayerLoopPhase phase, Func<bool> done, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return new UniTask(Task.FromCanceled(cancellationToken));
            }
            if (!HasLoop)
            {
                return new UniTask(Poll(done, cancellationToken));
            }
            int frame = Time.frameCount;
            var source = new TaskCompletionSource();
            var registration = cancellationToken.Register(() => source.TrySetCanceled(cancellationToken));
            PlayerLoopRunner.AddStep(phase, () =>
            {
                if (source.Task.IsCompleted)
                {
                    return false;
                }
                if (phase == PlayerLoopPhase.Update && Time.frameCount == frame)
                {
                    return true;
                }
                try
                {
                    if (!done())
                    {
                        return true;
                    }
                    source.TrySetResult();
                }
                catch (Exception e)
                {
                    source.TrySetException(e);
                }
                registration.Dispose();
                return false;
            });
            return new UniTask(source.Task);
        }

        private static async Task Poll(Func<bool> done, CancellationToken cancellationToken)
        {
            while (!done())
            {
                await Task.Delay(PollMilliseconds, cancellationToken);
            }
        }
    }
}
