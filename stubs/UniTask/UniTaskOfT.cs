// Stand-in for Cysharp.Threading.Tasks.UniTask<T>: an awaitable result over a Task<T>.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        private readonly Task<T> _task;
        private readonly T _result;

        internal UniTask(T result)
        {
            _task = null;
            _result = result;
        }

        internal UniTask(Task<T> task)
        {
            _task = task;
            _result = default;
        }

        public UniTaskStatus Status => _task == null ? UniTaskStatus.Succeeded : UniTask.UniTaskStatusOf(_task);

        internal Task<T> Task => _task ?? System.Threading.Tasks.Task.FromResult(_result);

        /// <summary>
        /// As with UniTask here, the awaiter wraps a Task&lt;T&gt;, so the same UniTask&lt;T&gt;
        /// can be awaited more than once, which the library does not allow in general.
        /// </summary>
        public Awaiter GetAwaiter() => new Awaiter(Task);

        public static implicit operator UniTask(UniTask<T> self) => self._task == null ? default : new UniTask(self._task);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly Task<T> _task;

            internal Awaiter(Task<T> task)
            {
                _task = task;
            }

            public bool IsCompleted => _task.IsCompleted;

            public T GetResult() => _task.GetAwaiter().GetResult();

            public void OnCompleted(Action continuation) => _task.GetAwaiter().OnCompleted(continuation);

            public void UnsafeOnCompleted(Action continuation) => _task.GetAwaiter().UnsafeOnCompleted(continuation);
        }
    }
}
