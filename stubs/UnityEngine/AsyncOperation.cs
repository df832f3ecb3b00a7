// Stand-in for UnityEngine.AsyncOperation: an engine operation that completes later, with a completed callback.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> _completed;

        public bool isDone { get; private set; }

        public float progress => isDone ? 1 : 0;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone)
                {
                    value(this);
                }
                else
                {
                    _completed += value;
                }
            }
            remove => _completed -= value;
        }

        internal static AsyncOperation Completed() => new AsyncOperation { isDone = true };

        internal void Complete()
        {
            isDone = true;
            var callbacks = _completed;
            _completed = null;
            callbacks?.Invoke(this);
        }
    }
}
