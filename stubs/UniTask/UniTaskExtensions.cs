// Stand-in for Cysharp.Threading.Tasks.UniTaskExtensions: Forget and the conversions between UniTask, Task and coroutines.
using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    public static class UniTaskExtensions
    {
        public static void Forget(this UniTask task) => Observe(task.Task);

        public static void Forget<T>(this UniTask<T> task) => Observe(task.Task);

        private static void Observe(Task task)
        {
            if (task.IsCompletedSuccessfully)
            {
                return;
            }
            task.ContinueWith(t => UniTaskScheduler.PublishUnobservedTaskException(t.Exception ?? (Exception)new OperationCanceledException()),
                TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
        }

        public static Task AsTask(this UniTask task) => task.Task;

        public static Task<T> AsTask<T>(this UniTask<T> task) => task.Task;

        public static UniTask AsUniTask(this Task task) => new UniTask(task);

        public static UniTask<T> AsUniTask<T>(this Task<T> task) => new UniTask<T>(task);

        public static IEnumerator ToCoroutine(this UniTask task, Action<Exception> exceptionHandler = null)
        {
            var inner = task.Task;
            while (!inner.IsCompleted)
            {
                yield return null;
            }
            if (!inner.IsCompletedSuccessfully)
            {
                var error = inner.IsCanceled ? new OperationCanceledException() : inner.Exception.InnerException;
                if (exceptionHandler == null)
                {
                    ExceptionDispatchInfo.Throw(error);
                }
                exceptionHandler(error);
            }
        }
    }
}
