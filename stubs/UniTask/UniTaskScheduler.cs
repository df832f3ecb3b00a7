// Stand-in for Cysharp.Threading.Tasks.UniTaskScheduler: reports exceptions of forgotten tasks to the engine's log.
using System;

namespace Cysharp.Threading.Tasks
{
    public static class UniTaskScheduler
    {
        /// <summary>
        /// Unlike UniTask, this raises no UnobservedTaskException event and always drops
        /// cancellations.
        /// </summary>
        internal static void PublishUnobservedTaskException(Exception exception)
        {
            if (exception is AggregateException aggregate && aggregate.InnerExceptions.Count == 1)
            {
                exception = aggregate.InnerException;
            }
            if (exception is OperationCanceledException)
            {
                return;
            }
            UnityEngine.Debug.LogException(exception);
        }
    }
}
