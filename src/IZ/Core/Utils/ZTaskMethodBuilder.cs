/*
 * Method builders the compiler uses for methods declared async ZTask or async ZTask<T>. The
 * compiler calls Create, then Start, then an await method for each await that has not yet
 * completed, and finally SetResult or SetException. Every call goes to the wrapped Task builder,
 * and Task hands that builder's Task back inside a ZTask.
 */
using System;
using System.Runtime.CompilerServices;

namespace IZ.Core.Utils
{
    /// <summary>
    /// Lets methods be declared <c>async ZTask</c>; the work is done by the Task builder.
    /// </summary>
    public struct ZTaskMethodBuilder
    {
        /// <summary>
        /// Not readonly, because the Task builder is a mutable struct; with a readonly field each
        /// forwarded call would change a copy.
        /// </summary>
        private AsyncTaskMethodBuilder _builder;

        public static ZTaskMethodBuilder Create() => new() { _builder = AsyncTaskMethodBuilder.Create() };

        /// <summary>
        /// Awaiting the returned ZTask waits on the builder's own Task, which SetResult or
        /// SetException completes.
        /// </summary>
        public ZTask Task => new(_builder.Task);

        /// <summary>
        /// Runs the method's body on the calling thread up to its first await that has not
        /// completed.
        /// </summary>
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            _builder.Start(ref stateMachine);

        public void SetStateMachine(IAsyncStateMachine stateMachine) => _builder.SetStateMachine(stateMachine);

        public void SetResult() => _builder.SetResult();

        public void SetException(Exception exception) => _builder.SetException(exception);

        /// <summary>
        /// When an await has not completed, the Task builder queues the state machine to resume
        /// once the awaiter finishes.
        /// </summary>
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            _builder.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            _builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    /// <summary>
    /// Lets methods be declared <c>async ZTask&lt;T&gt;</c>.
    /// </summary>
    public struct ZTaskMethodBuilder<T>
    {
        /// <summary>
        /// Not readonly, for the same reason as in the non-generic builder.
        /// </summary>
        private AsyncTaskMethodBuilder<T> _builder;

        public static ZTaskMethodBuilder<T> Create() => new() { _builder = AsyncTaskMethodBuilder<T>.Create() };

        public ZTask<T> Task => new(_builder.Task);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            _builder.Start(ref stateMachine);

        public void SetStateMachine(IAsyncStateMachine stateMachine) => _builder.SetStateMachine(stateMachine);

        /// <summary>
        /// Completes the Task&lt;T&gt; that the ZTask&lt;T&gt; from Task wraps, so its awaiters
        /// receive this result.
        /// </summary>
        public void SetResult(T result) => _builder.SetResult(result);

        public void SetException(Exception exception) => _builder.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            _builder.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            _builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
