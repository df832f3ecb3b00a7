using System;
using System.Threading.Tasks;

namespace IZ.Core.Utils
{
    public static class Tasks
    {
        /// <summary>
        /// Completes once the condition holds, checking it about once a frame.
        /// </summary>
        public static Task WaitUntil(Func<bool> condition) => ZTask.WaitUntil(condition).AsTask();

        /// <summary>
        /// Runs on without being awaited; a failure is logged rather than lost.
        /// </summary>
        public static void Forget(this Task task) => ((ZTask)task).Forget();
    }
}
