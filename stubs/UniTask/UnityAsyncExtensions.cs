// Stand-in for Cysharp.Threading.Tasks' engine extensions: a behaviour's destroy token and enumerators and engine operations awaited as UniTasks.
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks.Triggers;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public static class UnityAsyncExtensions
    {
        public static CancellationToken GetCancellationTokenOnDestroy(this MonoBehaviour monoBehaviour)
        {
            if (!monoBehaviour)
            {
                return new CancellationToken(true);
            }
            var trigger = monoBehaviour.GetComponent<AsyncDestroyTrigger>() ?? monoBehaviour.gameObject.AddComponent<AsyncDestroyTrigger>();
            return trigger.CancellationToken;
        }

        public static UniTask.Awaiter GetAwaiter(this AsyncOperation operation)
        {
            var source = new System.Threading.Tasks.TaskCompletionSource<bool>(System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
            operation.completed += _ => source.TrySetResult(true);
            return new UniTask(source.Task).GetAwaiter();
        }

        public static UniTask ToUniTask(this IEnumerator enumerator)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(enumerator);
            return PlayerLoopHelper.WaitUntil(PlayerLoopTiming.Update, () => Step(stack), default);
        }

        private static bool Step(Stack<IEnumerator> stack)
        {
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                // Any yielded value that is not itself an enumerator, such as a WaitForSeconds or
                // an AsyncOperation, waits just one Update here, while the library's converter
                // waits out such instructions.
                return false;
            }
            return true;
        }
    }
}
