/*
 * Represents one API call: the group class, the method name, the arguments and a resolver that can
 * compute the result in process. Execute picks its path from the context's services. With no
 * IServerConnection, the resolver runs locally with a plan built from the type map; otherwise an
 * ExecutionResult request is built, sent, and its answer read back. Cache goes through
 * IZClientCache when one is registered, and Subscribe always goes to the server connection. When
 * no arguments were passed, GetArgs recovers them from the variables the resolver captured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IZ.Core.Api.Fragments;
using IZ.Core.Api.GraphQLWebSockets;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace IZ.Core.Api
{
    /// <summary>
    /// A group's method called with its arguments. Through a context that has a server connection
    /// it becomes a GraphQL request; otherwise its resolver runs in process.
    /// </summary>
    public class ZResult<T> : IZResult<T>
    {
        private readonly Func<IExecutionPlan, Task<T>> _resolver;
        /// <summary>
        /// The object whose captured variables supply the arguments. ZApiBase's synchronous
        /// overload passes the original resolver's Target here, because the wrapping lambda's own
        /// Target would not hold those variables.
        /// </summary>
        private readonly object _closure;

        public IZContext Context { get; }

        public Type ParentClass { get; }

        public string MethodName { get; }

        public object[] Args { get; }

        public ZResult(IZContext context, Type parentClass, string methodName, Func<IExecutionPlan, Task<T>> resolver,
            object[] args, object closure = null)
        {
            Context = context;
            ParentClass = parentClass;
            MethodName = methodName;
            _resolver = resolver;
            _closure = closure ?? resolver?.Target;
            // A null argument array is stored as empty, which GetArgs reads as "no explicit
            // arguments".
            Args = args ?? Array.Empty<object>();
        }

        /// <summary>The request for a result set, on the context's type map.</summary>
        public ExecutionResult ToExecutionResult(string resultSet = null) =>
            ToExecutionResult(ZContexts.GetRequiredService<IZTypeMap>(Context), resultSet);

        public ExecutionResult ToExecutionResult(IZTypeMap typeMap, string resultSet)
        {
            var plan = new ExecutionPlan(Context, typeMap, ParentClass, MethodName, new ResultSet(resultSet));
            return new ExecutionResult(Context, plan, GetArgs(plan.Method));
        }

        public async ZTask<T> Execute(string resultSet = null)
        {
            IServerConnection connection = ZContexts.GetService<IServerConnection>(Context);
            if (connection == null)
            {
                IZTypeMap typeMap = ZContexts.GetService<IZTypeMap>(Context);
                // Without a type map, the resolver receives a null plan.
                return await _resolver(typeMap == null ? null
                    : new ExecutionPlan(Context, typeMap, ParentClass, MethodName, new ResultSet(resultSet)));
            }
            ExecutionResult request = ToExecutionResult(resultSet);
            string body = await connection.Send(request);
            return request.ReadAnswer<T>(body);
        }

        public ZTask<T> Cache(string resultSet = null)
        {
            IZClientCache cache = ZContexts.GetService<IZClientCache>(Context);
            if (cache == null)
            {
                return Execute(resultSet);
            }
            ExecutionResult request = ToExecutionResult(resultSet);
            // The key joins the class name, method name and serialized variables, so the same call
            // made with different arguments is cached separately.
            string key = $"{ParentClass.Name}.{MethodName}{ZApiJson.Serialize(request.Variables)}";
            return cache.Load(key, this, resultSet, IZResult.DefaultOnlineCacheAge);
        }

        public ZTask<IGraphQlWebSocket<T>> Subscribe(IGraphQLWebSocketDelegate<T> receiver)
        {
            ExecutionResult request = ToExecutionResult();
            // Subscriptions have no in-process path; they always go to the server connection.
            return ZContexts.GetRequiredService<IServerConnection>(Context).Subscribe(request, request.ReadData<T>, receiver);
        }

        public async Task<object> Resolve(IExecutionPlan plan) => await _resolver(plan);

        /// <summary>
        /// The arguments in parameter order. A group that passes none has them read from what its
        /// resolver captured, by parameter name.
        /// </summary>
        private object[] GetArgs(ZMethodDescriptor method)
        {
            // Explicit arguments take precedence, and a method without parameters needs none.
            if (Args.Length > 0 || method.Parameters.Count == 0)
            {
                return Args;
            }
            var captured = new Dictionary<string, object>(StringComparer.Ordinal);
            Collect(_closure, captured, 0);
            // Any parameter with no captured variable of the same name gets null.
            return method.Parameters.Select(p => captured.TryGetValue(p.Name, out object v) ? v : null).ToArray();
        }

        private static void Collect(object closure, Dictionary<string, object> captured, int depth)
        {
            // Only types marked CompilerGeneratedAttribute, as lambda closure classes are, get
            // walked. The depth limit of 8 bounds long chains of nested closures.
            if (closure == null || depth > 8 || !closure.GetType().IsDefined(typeof(CompilerGeneratedAttribute)))
            {
                return;
            }
            foreach (FieldInfo f in closure.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object value = f.GetValue(closure);
                // Field names containing '<' are links to enclosing closures or to this, and they
                // are followed recursively; other names are captured locals and parameters. TryAdd
                // keeps the first value found, so an inner scope's variable shadows an outer one
                // of the same name.
                if (f.Name.Contains('<'))
                {
                    Collect(value, captured, depth + 1);
                }
                else
                {
                    captured.TryAdd(f.Name, value);
                }
            }
        }
    }
}
