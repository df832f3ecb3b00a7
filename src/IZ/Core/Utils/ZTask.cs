using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;

namespace IZ.Core.Utils
{
    /// <summary>
    /// The app's awaitable: a Task underneath, so it can be awaited, returned from async methods
    /// and handed to code that takes a Task.
    /// </summary>
    [AsyncMethodBuilder(typeof(ZTaskMethodBuilder))]
    public readonly struct ZTask
    {
        /// <summary>
        /// How often <see cref="WaitUntil"/> checks its condition, about once a frame.
        /// </summary>
        private const int PollIntervalMs = 16;

        private readonly Task _task;

        public ZTask(Task task)
        {
            _task = task;
        }

        public static ZTask CompletedTask => new(Task.CompletedTask);

        public Task AsTask() => _task ?? Task.CompletedTask;

        public UniTask ToUniTask() => AsTask().AsUniTask();

        public TaskAwaiter GetAwaiter() => AsTask().GetAwaiter();

        public void GetResult() => AsTask().GetAwaiter().GetResult();

        /// <summary>
        /// Runs on without being awaited; a failure is logged rather than lost.
        /// </summary>
        public void Forget()
        {
            AsTask().ContinueWith(t => ZEnv.Log?.Error(t.Exception?.GetBaseException(), "[TASK] unobserved failure"),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }

        public static ZTask<T> FromResult<T>(T result) => new(Task.FromResult(result));

        public static ZTask FromException(Exception e) => new(Task.FromException(e));

        public static ZTask<T> FromException<T>(Exception e) => new(Task.FromException<T>(e));

        public static ZTask Delay(int milliseconds, CancellationToken cancellationToken = default) =>
            new(Task.Delay(milliseconds, cancellationToken));

        public static async ZTask Yield()
        {
            await Task.Yield();
        }

        /// <summary>
        /// Completes once the condition holds, checked from the next frame on, so that what the
        /// frame's updates deliver is seen by the first check.
        /// </summary>
        public static async ZTask WaitUntil(Func<bool> condition, CancellationToken cancellationToken = default)
        {
            do
            {
                await Task.Delay(PollIntervalMs, cancellationToken);
            }
            while (!condition());
        }

        public static ZTask WhenAll(IEnumerable<ZTask> tasks) => new(Task.WhenAll(tasks.Select(t => t.AsTask())));

        public static ZTask WhenAll(params ZTask[] tasks) => WhenAll((IEnumerable<ZTask>)tasks);

        public static ZTask<T[]> WhenAll<T>(IEnumerable<ZTask<T>> tasks) => new(Task.WhenAll(tasks.Select(t => t.AsTask())));

        public static ZTask<T[]> WhenAll<T>(params ZTask<T>[] tasks) => WhenAll((IEnumerable<ZTask<T>>)tasks);

        public static implicit operator ZTask(Task task) => new(task);

        public static implicit operator Task(ZTask task) => task.AsTask();

        public static implicit operator ZTask(UniTask task) => new(task.AsTask());

    }

    /// <summary>
    /// An awaitable result; see <see cref="ZTask"/>.
    /// </summary>
    [AsyncMethodBuilder(typeof(ZTaskMethodBuilder<>))]
    public readonly struct ZTask<T>
    {
        private readonly Task<T> _task;

        public ZTask(Task<T> task)
        {
            _task = task;
        }

        public Task<T> AsTask() => _task ?? Task.FromResult(default(T));

        public TaskAwaiter<T> GetAwaiter() => AsTask().GetAwaiter();

        /// <summary>
        /// Waits for the result on the calling thread.
        /// </summary>
        public T GetResult() => AsTask().GetAwaiter().GetResult();

        /// <summary>
        /// A task that may be awaited more than once; a Task-backed one already can.
        /// </summary>
        public ZTask<T> Preserve() => this;

        public void Forget() => ((ZTask)AsTask()).Forget();

        public static ZTask<T> FromResult(T result) => new(Task.FromResult(result));

        public static ZTask<T> FromException(Exception e) => new(Task.FromException<T>(e));

        public static implicit operator ZTask<T>(Task<T> task) => new(task);

        public static implicit operator Task<T>(ZTask<T> task) => task.AsTask();

        public static implicit operator ZTask<T>(UniTask<T> task) => new(task.AsTask());

        public static implicit operator ZTask(ZTask<T> task) => new(task.AsTask());

    }
}
