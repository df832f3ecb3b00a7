// Stand-in for Cysharp.Threading.Tasks.UniTask's frame waits: Delay, Yield, NextFrame, WaitForEndOfFrame, WaitUntil and the thread switch.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public readonly partial struct UniTask
    {
        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            Delay(TimeSpan.FromMilliseconds(millisecondsDelay), ignoreTimeScale, delayTiming, cancellationToken);

        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            Delay(delayTimeSpan, ignoreTimeScale ? DelayType.UnscaledDeltaTime : DelayType.DeltaTime, delayTiming, cancellationToken);

        public static UniTask Delay(int millisecondsDelay, DelayType delayType, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            Delay(TimeSpan.FromMilliseconds(millisecondsDelay), delayType, delayTiming, cancellationToken);

        public static UniTask Delay(TimeSpan delayTimeSpan, DelayType delayType, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            if (delayTimeSpan < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(delayTimeSpan), "Delay does not allow minus delayTimeSpan. delayTimeSpan:" + delayTimeSpan);
            }
            if (!PlayerLoopHelper.HasLoop)
            {
                return new UniTask(System.Threading.Tasks.Task.Delay(delayTimeSpan, cancellationToken));
            }
            double seconds = delayTimeSpan.TotalSeconds;
            switch (delayType)
            {
                case DelayType.Realtime:
                    var clock = Stopwatch.StartNew();
                    return PlayerLoopHelper.WaitUntil(delayTiming, () => clock.Elapsed >= delayTimeSpan, cancellationToken);
                default:
                    bool unscaled = delayType == DelayType.UnscaledDeltaTime;
                    int startFrame = Time.frameCount;
                    double elapsed = 0;
                    return PlayerLoopHelper.WaitUntil(delayTiming, () =>
                    {
                        if (Time.frameCount == startFrame)
                        {
                            return false;
                        }
                        elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                        return elapsed >= seconds;
                    }, cancellationToken);
            }
        }

        public static UniTask Yield() => Yield(PlayerLoopTiming.Update);

        public static UniTask Yield(PlayerLoopTiming timing, CancellationToken cancellationToken = default) =>
            PlayerLoopHelper.HasLoop ? PlayerLoopHelper.WaitUntil(timing, () => true, cancellationToken) : new UniTask(YieldTask(cancellationToken));

        public static UniTask NextFrame(PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            if (!PlayerLoopHelper.HasLoop)
            {
                return new UniTask(YieldTask(cancellationToken));
            }
            int frame = Time.frameCount;
            return PlayerLoopHelper.WaitUntil(timing, () => Time.frameCount != frame, cancellationToken);
        }

        public static UniTask WaitForEndOfFrame(MonoBehaviour coroutineRunner, CancellationToken cancellationToken = default) =>
            PlayerLoopHelper.HasLoop
                ? PlayerLoopHelper.WaitUntil(PlayerLoopPhase.EndOfFrame, () => true, cancellationToken)
                : new UniTask(YieldTask(cancellationToken));

        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            PlayerLoopHelper.WaitUntil(timing, predicate, cancellationToken);

        public static SwitchToMainThreadAwaitable SwitchToMainThread(CancellationToken cancellationToken = default) => new SwitchToMainThreadAwaitable(cancellationToken);

        private static async Task YieldTask(CancellationToken cancellationToken)
        {
            await System.Threading.Tasks.Task.Yield();
            cancellationToken.ThrowIfCancellationRequested();
        }
    }

    public readonly struct SwitchToMainThreadAwaitable
    {
        private readonly CancellationToken _cancellationToken;

        internal SwitchToMainThreadAwaitable(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
        }

        public Awaiter GetAwaiter() => new Awaiter(_cancellationToken);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly CancellationToken _cancellationToken;

            internal Awaiter(CancellationToken cancellationToken)
            {
                _cancellationToken = cancellationToken;
            }

            public bool IsCompleted => !PlayerLoopHelper.HasLoop || PlayerLoopRunner.IsMainThread;

            public void GetResult() => _cancellationToken.ThrowIfCancellationRequested();

            public void OnCompleted(Action continuation) => PlayerLoopRunner.Post(continuation);

            public void UnsafeOnCompleted(Action continuation) => PlayerLoopRunner.Post(continuation);
        }
    }
}
