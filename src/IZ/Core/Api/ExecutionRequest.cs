using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;

namespace IZ.Core.Api
{
    /// <summary>
    /// The server's side of a request: the payload read back into the group's method and its
    /// arguments, run through the descriptor, and the answer written with the same selection.
    /// </summary>
    public class ExecutionRequest
    {
        private static readonly Regex Operation = new Regex(@"^\s*(query|mutation|subscription)\b[^{]*\{\s*([_A-Za-z][_0-9A-Za-z]*)");

        public IZContext Context { get; }

        public ExecutionPlan Plan { get; }

        public object[] Args { get; }

        public ExecutionRequest(IZContext context, ExecutionPlan plan, object[] args)
        {
            Context = context;
            Plan = plan;
            Args = args;
        }

        /// <summary>
        /// A request body as ExecutionResult.ToPayload writes it: the operation's kind and field
        /// find the method, the variables its arguments, the resultSet extension the selection.
        /// </summary>
        public static ExecutionRequest Read(IZContext context, IZTypeMap typeMap, string payload)
        {
            using JsonDocument body = JsonDocument.Parse(payload);
            JsonElement root = body.RootElement;
            Match m = Operation.Match(root.GetProperty("query").GetString() ?? "");
            if (!m.Success)
            {
                throw new ParameterZException(context, "The request holds no query, mutation or subscription");
            }
            Type kind = m.Groups[1].Value == "mutation" ? typeof(ZMutationBase)
                : m.Groups[1].Value == "subscription" ? typeof(ZSubscriptionBase) : typeof(ZQueryBase);
            string resultSet = root.TryGetProperty("extensions", out JsonElement x) && x.ValueKind == JsonValueKind.Object
                && x.TryGetProperty("resultSet", out JsonElement set) && set.ValueKind == JsonValueKind.String ? set.GetString() : null;
            root.TryGetProperty("variables", out JsonElement variables);
            return Create(context, typeMap, kind, m.Groups[2].Value, variables, resultSet);
        }

        /// <summary>
        /// A request for a field of a kind (ZQueryBase, ZMutationBase, ZSubscriptionBase): its
        /// arguments read from an object keyed by parameter name, its selection from the result set.
        /// </summary>
        public static ExecutionRequest Create(IZContext context, IZTypeMap typeMap, Type kind, string field, JsonElement arguments, string resultSet)
        {
            Type groupType = null;
            ZMethodDescriptor method = null;
            if (typeMap.ApiMethods.TryGetValue(kind, out var groups))
            {
                foreach (var group in groups)
                {
                    if (group.Value.TryGetValue(field, out method))
                    {
                        groupType = group.Key;
                        break;
                    }
                }
            }
            if (method == null)
            {
                throw new NotFoundZException(context, $"No {ZTypeMaps.GetExecutionType(kind).ToString().ToLowerInvariant()} field {field}");
            }
            var plan = new ExecutionPlan(context, typeMap, groupType, method.Name, new ResultSet(resultSet));
            bool hasArguments = arguments.ValueKind == JsonValueKind.Object;
            var args = new object[method.Parameters.Count];
            for (int i = 0; i < args.Length; i++)
            {
                ZParameterDescriptor p = method.Parameters[i];
                args[i] = hasArguments && arguments.TryGetProperty(p.Name, out JsonElement v)
                    ? ZApiJson.FromJson(typeMap, v, p.Type, context, true)
                    : p.DefaultValue;
            }
            return new ExecutionRequest(context, plan, args);
        }

        /// <summary>Runs the method's resolver and returns its result.</summary>
        public async Task<object> Resolve()
        {
            object group = Activator.CreateInstance(Plan.GroupType, new object[] { Context });
            var result = (IZResult)Plan.Method.Invoke(Context, group, Args);
            return await result.Resolve(Plan);
        }

        /// <summary>
        /// The answer body: the result under data, or the error under errors. A mutation's changes
        /// are saved with the context before the answer is written.
        /// </summary>
        public async Task<string> Execute()
        {
            try
            {
                object value = await Resolve();
                if (Plan.ExecutionType == ApiExecutionType.Mutation)
                {
                    await Context.Data.SaveIfNeededAsync();
                }
                await Compute(value, Plan.Selection);
                return ZApiJson.Serialize(new Dictionary<string, object>
                {
                    ["data"] = new Dictionary<string, object> { [Plan.FieldName] = ZApiJson.ToOutput(Plan.TypeMap, value, Plan.Selection) },
                });
            }
            catch (Exception e)
            {
                return WriteError(e, Plan.FieldName, Context);
            }
        }

        /// <summary>
        /// Runs the resolvers of the selected fields not computed or loaded yet (null, or an empty
        /// list), through the whole answer, so that it is written with their values; a resolver
        /// that fails leaves the field as it was.
        /// </summary>
        private async Task Compute(object value, GraphSelection selection)
        {
            if (value == null || selection == null || value is IDictionary || ZTypeMaps.IsScalar(value.GetType()))
            {
                return;
            }
            if (ZTypeMaps.GetElementType(value.GetType()) != null)
            {
                foreach (object item in ((IEnumerable)value).Cast<object>().ToList())
                {
                    await Compute(item, selection);
                }
                return;
            }
            GraphSelection subtype = selection.For(value.GetType());
            foreach (GraphField f in subtype == null ? selection.Fields : selection.Fields.Concat(subtype.Fields))
            {
                object v;
                try
                {
                    v = f.Property.GetValue(value);
                    if ((v == null || v is IList { Count: 0 }) && f.Resolver != null)
                    {
                        v = f.Resolver.Invoke(Context, value);
                        if (v is Task task)
                        {
                            await task;
                            v = task.GetType().GetProperty("Result")?.GetValue(task);
                        }
                        if (f.Property.IsSettable)
                        {
                            f.Property.SetValue(value, v);
                        }
                    }
                }
                catch (Exception)
                {
                    continue;
                }
                await Compute(v, f.Selection);
            }
        }

        /// <summary>
        /// An answer carrying one error, with the exception's type name, its reason and a new
        /// operation id (for looking the failure up in the log) as extensions; the exception is
        /// logged with its stack and that id in the context's log.
        /// </summary>
        public static string WriteError(Exception e, string field, IZContext context = null)
        {
            if (e is System.Reflection.TargetInvocationException { InnerException: not null } t)
            {
                e = t.InnerException;
            }
            var extensions = new Dictionary<string, object> { ["exception"] = e.GetType().Name, ["operationId"] = ModelId.GenerateId() };
            ZContexts.Warning(context, e, "[API] {field} failed, operation {operationId}: {message}", field, extensions["operationId"], e.Message);
            if (e is ParameterZException { Reason: not null } refusal)
            {
                extensions["reason"] = refusal.Reason;
            }
            return ZApiJson.Serialize(new Dictionary<string, object>
            {
                ["data"] = null,
                ["errors"] = new[]
                {
                    new Dictionary<string, object>
                    {
                        ["message"] = e.Message,
                        ["path"] = field == null ? Array.Empty<object>() : new object[] { field },
                        ["extensions"] = extensions,
                    },
                },
            });
        }
    }
}
