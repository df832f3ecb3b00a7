/*
 * Adapts a UniTask async sequence to the standard IAsyncEnumerable so it can be consumed with
 * await foreach. Each enumerator wraps the UniTask enumerator, and its MoveNextAsync and
 * DisposeAsync results are wrapped in value-task sources so they surface as ValueTask.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;

namespace Lib.UniTasks;

internal sealed class UniTaskAsyncEnumerableToAsyncEnumerable<T> : IAsyncEnumerable<T>
{
    readonly IUniTaskAsyncEnumerable<T> source;

    public UniTaskAsyncEnumerableToAsyncEnumerable(IUniTaskAsyncEnumerable<T> source)
    {
        this.source = source;
    }

    public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        return new Enumerator(source.GetAsyncEnumerator(cancellationToken));
    }

    sealed class Enumerator : IAsyncEnumerator<T>
    {
        readonly IUniTaskAsyncEnumerator<T> enumerator;

        public Enumerator(IUniTaskAsyncEnumerator<T> enumerator)
        {
            this.enumerator = enumerator;
        }

        public T Current => enumerator.Current;

        public ValueTask DisposeAsync()
        {
            return AsValueTask(enumerator.DisposeAsync());
        }

        public ValueTask<bool> MoveNextAsync()
        {
            // Each call wraps a new source object and always passes token 0.
            return new(new UniTaskValueTaskSource<bool>(enumerator.MoveNextAsync()), 0);
        }
    }

    public static ValueTask AsValueTask(UniTask task)
    {
        return new(new UniTaskValueTaskSource(task), 0);
    }
}
