/*
 * Pairs a UniTask or UniTask<T> with its awaiter so the value-task adapters can expose it through
 * IValueTaskSource. The awaiter is taken once, in the constructor, and kept.
 */
using System.Threading.Tasks.Sources;
using Cysharp.Threading.Tasks;

namespace Lib.UniTasks;

internal partial class UniTaskValueTaskSource : IValueTaskSource
{
    readonly UniTask task;
    readonly UniTask.Awaiter awaiter; // cache awaiter instance

    public UniTaskValueTaskSource(UniTask task)
    {
        this.task = task;
        this.awaiter = task.GetAwaiter();
    }
}

internal partial class UniTaskValueTaskSource<T> : IValueTaskSource<T>
{
    readonly UniTask<T> task;
    readonly UniTask<T>.Awaiter awaiter; // cache awaiter instance

    public UniTaskValueTaskSource(UniTask<T> task)
    {
        this.task = task;
        this.awaiter = task.GetAwaiter();
    }
}
