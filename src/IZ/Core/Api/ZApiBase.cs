using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Api
{
    /// <summary>
    /// A group of API methods bound to a context. Each method returns Result(name, resolver, args):
    /// the server runs the resolver, the client sends the call.
    /// </summary>
    public abstract class ZApiBase
    {
        public IZContext Context { get; }

        public IZLogger Log => Context?.Log;

        protected ZApiBase(IZContext context)
        {
            Context = context;
        }

        public IZResult<T> Result<T>(string methodName, Func<IExecutionPlan, Task<T>> resolver, params object[] args) =>
            new ZResult<T>(Context, GetType(), methodName, resolver, args);

        public IZResult<T> Result<T>(string methodName, Func<IExecutionPlan, T> resolver, params object[] args) =>
            new ZResult<T>(Context, GetType(), methodName, p => Task.FromResult(resolver(p)), args, resolver.Target);
    }
}
