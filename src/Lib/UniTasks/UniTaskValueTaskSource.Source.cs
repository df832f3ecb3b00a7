using System;
using System.Threading.Tasks.Sources;
using Cysharp.Threading.Tasks;

namespace Lib.UniTasks;

/// <summary>
/// The value-task source members: status, result and continuation all come from the wrapped
/// task's cached awaiter. UniTask states map one to one onto value-task source states.
/// </summary>
internal partial class UniTaskValueTaskSource
{
    public ValueTaskSourceStatus GetStatus(short token) => (ValueTaskSourceStatus)task.Status;

    public void GetResult(short token) => awaiter.GetResult();

    public void OnCompleted(Action<object> continuation, object state, short token, ValueTaskSourceOnCompletedFlags flags) =>
        awaiter.UnsafeOnCompleted(() => continuation(state));
}

internal partial class UniTaskValueTaskSource<T>
{
    public ValueTaskSourceStatus GetStatus(short token) => (ValueTaskSourceStatus)task.Status;

    public T GetResult(short token) => awaiter.GetResult();

    public void OnCompleted(Action<object> continuation, object state, short token, ValueTaskSourceOnCompletedFlags flags) =>
        awaiter.UnsafeOnCompleted(() => continuation(state));
}
