// Stand-in for Cysharp.Threading.Tasks.Linq.UniTaskAsyncEnumerable.Create and IAsyncWriter<T>: a sequence written by an async producer.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks.Linq
{
    public interface IAsyncWriter<T>
    {
        UniTask YieldAsync(T value);
    }

    public static class UniTaskAsyncEnumerable
    {
        public static IUniTaskAsyncEnumerable<T> Create<T>(Func<IAsyncWriter<T>, CancellationToken, UniTask> create) => new Created<T>(create);

        private sealed class Created<T> : IUniTaskAsyncEnumerable<T>
        {
            private readonly Func<IAsyncWriter<T>, CancellationToken, UniTask> _create;

            internal Created(Func<IAsyncWriter<T>, CancellationToken, UniTask> create)
            {
                _create = create;
            }

            public IUniTaskAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default) =>
                new Enumerator<T>(_create, cancellationToken);
        }

        private sealed class Enumerator<T> : IUniTaskAsyncEnumerator<T>, IAsyncWriter<T>
        {
            private readonly Func<IAsyncWriter<T>, CancellationToken, UniTask> _create;
            private readonly CancellationToken _cancellationToken;
            private bool _started;
            private TaskCompletionSource<bool> _moveNext;
            private TaskCompletionSource _resume;

            internal Enumerator(Func<IAsyncWriter<T>, CancellationToken, UniTask> create, CancellationToken cancellationToken)
            {
                _create = create;
                _cancellationToken = cancellationToken;
            }

            public T Current { get; private set; }

            public UniTask<bool> MoveNextAsync()
            {
                var moveNext = _moveNext = new TaskCompletionSource<bool>();
                if (!_started)
                {
                    _started = true;
                    _ = Produce();
                }
                else
                {
                    var resume = _resume;
                    _resume = null;
                    resume?.TrySetResult();
                }
                return new UniTask<bool>(moveNext.Task);
            }

            public UniTask YieldAsync(T value)
            {
                _cancellationToken.ThrowIfCancellationRequested();
                Current = value;
                var resume = _resume = new TaskCompletionSource();
                _moveNext.TrySetResult(true);
                return new UniTask(resume.Task);
            }

            public UniTask DisposeAsync() => default;

            private async Task Produce()
            {
                try
                {
                    await _create(this, _cancellationToken);
                    _moveNext.TrySetResult(false);
                }
                catch (Exception e)
                {
                    _moveNext.TrySetException(e);
                }
            }
        }
    }
}
