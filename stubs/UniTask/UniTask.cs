// Stand-in for Cysharp.Threading.Tasks.UniTask: an awaitable over a Task, with the frame-loop waits of the engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        private readonly Task _task;

        internal UniTask(Task task)
        {
            _task = task;
        }

        public static UniTask CompletedTask => default;

        public UniTaskStatus Status => _task == null ? UniTaskStatus.Succeeded : UniTaskStatusOf(_task);

        internal Task Task => _task ?? System.Threading.Tasks.Task.CompletedTask;

        /// <summary>
        /// Because the awaiter wraps an ordinary Task, a UniTask here can be awaited any number of
        /// times, unlike the library's UniTask, which in general may be awaited only once.
        /// </summary>
        public Awaiter GetAwaiter() => new Awaiter(Task);

        internal static UniTaskStatus UniTaskStatusOf(Task task)
        {
            if (task.IsCanceled)
            {
                return UniTaskStatus.Canceled;
            }
            if (task.IsFaulted)
            {
                return UniTaskStatus.Faulted;
            }
            return task.IsCompleted ? UniTaskStatus.Succeeded : UniTaskStatus.Pending;
        }

        public static UniTask<T> FromResult<T>(T value) => new UniTask<T>(value);

        public static UniTask WhenAll(params UniTask[] tasks) => WhenAll((IEnumerable<UniTask>)tasks);

        public static UniTask WhenAll(IEnumerable<UniTask> tasks) =>
            new UniTask(System.Threading.Tasks.Task.WhenAll(tasks.Select(t => t.Task).ToArray()));

        public static UniTask<T[]> WhenAll<T>(params UniTask<T>[] tasks) => WhenAll((IEnumerable<UniTask<T>>)tasks);

        public static UniTask<T[]> WhenAll<T>(IEnumerable<UniTask<T>> tasks) =>
            new UniTask<T[]>(System.Threading.Tasks.Task.WhenAll(tasks.Select(t => t.Task).ToArray()));

        public static async UniTask<int> WhenAny(params UniTask[] tasks)
        {
            var all = tasks.Select(t => t.Task).ToArray();
            var winner = await System.Threading.Tasks.Task.WhenAny(all);
            await winner;
            return Array.IndexOf(all, winner);
        }

        public static UniTask RunOnThreadPool(Action action, bool configureAwait = true, CancellationToken cancellationToken = default)
        {
            var work = System.Threading.Tasks.Task.Run(action, cancellationToken);
            return configureAwait ? new UniTask(work) : new UniTask(ResumeAnywhere(work));
        }

        private static async Task ResumeAnywhere(Task work) => await work.ConfigureAwait(false);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly Task _task;

            internal Awaiter(Task task)
            {
                _task = task;
            }

            public bool IsCompleted => _task.IsCompleted;

            public void GetResult() => _task.GetAwaiter().GetResult();

            public void OnCompleted(Action continuation) => _task.GetAwaiter().OnCompleted(continuation);

            public void UnsafeOnCompleted(Action continuation) => _task.GetAwaiter().UnsafeOnCompleted(continuation);
        }
    }
}
