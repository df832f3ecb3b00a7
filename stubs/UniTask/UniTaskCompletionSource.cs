// Stand-in for Cysharp.Threading.Tasks.UniTaskCompletionSource<T>: a UniTask<T> completed by hand, awaitable by many.
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    public class UniTaskCompletionSource<T>
    {
        private readonly TaskCompletionSource<T> _source = new TaskCompletionSource<T>();

        public UniTask<T> Task => new UniTask<T>(_source.Task);

        public bool TrySetResult(T result) => _source.TrySetResult(result);
    }
}
