/*
 * Turns a planned API call and its arguments into a GraphQL request, and reads the server's answer
 * back. The constructor builds the operation text and the variables once, from the plan's method
 * parameters, type map and selection. ToPayload wraps them, with the result set's name when there
 * is one, as the body to send. ReadAnswer parses a reply body, throws GraphException when
 * ReadErrors finds any error, then reads the plan's field through ReadData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using IZ.Client.Queries;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;

namespace IZ.Core.Api
{
    /// <summary>
    /// A planned call with its arguments: the GraphQL operation sent for it, and the reading of
    /// the answer.
    /// </summary>
    public class ExecutionResult
    {
        public IZContext Context { get; }

        public ExecutionPlan Plan { get; }

        public object[] Args { get; }

        public string OperationName => Plan.Method.Name;

        /// <summary>The operation text: "query Name($a: T!) { field(a: $a) { ... } }".</summary>
        public string Document { get; }

        /// <summary>The arguments that have a value, by parameter name, as plain trees.</summary>
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>(StringComparer.Ordinal);

        public ExecutionResult(IZContext context, ExecutionPlan plan, object[] args)
        {
            Context = context;
            Plan = plan;
            // A null argument array is treated as empty, so the loop below runs zero times and the
            // operation has no variable list.
            Args = args ?? Array.Empty<object>();
            var declarations = new List<string>();
            var arguments = new List<string>();
            List<ZParameterDescriptor> parameters = plan.Method.Parameters;
            // Stops at the shorter of the parameters and the arguments. Surplus arguments are
            // ignored, and parameters past the last argument are left out of the operation.
            for (int i = 0; i < parameters.Count && i < Args.Length; i++)
            {
                // A null argument gets no variable, declaration or field argument at all, so the
                // server sees that parameter as omitted rather than as an explicit null.
                if (Args[i] == null)
                {
                    continue;
                }
                ZParameterDescriptor p = parameters[i];
                Variables[p.Name] = ZApiJson.ToInput(plan.TypeMap, Args[i]);
                declarations.Add($"${p.Name}: {plan.TypeMap.GetGraphType(p.Type, true, p.IsOptional)}");
                arguments.Add($"{p.Name}: ${p.Name}");
            }
            var text = new StringBuilder();
            // Opens with the execution type's enum name in lower case, then the method name. For
            // example, a Query plan for GetUser with an id argument gives "query GetUser($id: …) {
            // user(id: $id) { … } }".
            text.Append(plan.ExecutionType.ToString().ToLowerInvariant()).Append(' ').Append(OperationName);
            if (declarations.Count > 0)
            {
                text.Append('(').Append(string.Join(", ", declarations)).Append(')');
            }
            text.Append(" { ").Append(plan.FieldName);
            if (arguments.Count > 0)
            {
                text.Append('(').Append(string.Join(", ", arguments)).Append(')');
            }
            // A null selection means the field's value is a scalar, so no braces follow the field.
            if (plan.Selection != null)
            {
                text.Append(' ');
                plan.Selection.Write(text);
            }
            text.Append(" }");
            Document = text.ToString();
        }

        /// <summary>
        /// The request body: query, operation name, variables, and the result set as an extension
        /// so a server can plan the same selection.
        /// </summary>
        public string ToPayload()
        {
            var payload = new Dictionary<string, object>
            {
                ["query"] = Document,
                ["operationName"] = OperationName,
                ["variables"] = Variables,
            };
            // A default (unnamed) result set sends no extensions entry at all.
            if (Plan.ResultSet.Name != null)
            {
                payload["extensions"] = new Dictionary<string, object> { ["resultSet"] = Plan.ResultSet.Name };
            }
            return ZApiJson.Serialize(payload);
        }

        /// <summary>
        /// The result in an answer body; an answer with errors throws a GraphException carrying
        /// them.
        /// </summary>
        public T ReadAnswer<T>(string body)
        {
            using JsonDocument answer = JsonDocument.Parse(body);
            JsonElement root = answer.RootElement;
            List<GraphError> errors = ReadErrors(root);
            // Errors are checked before data, so an answer carrying both partial data and errors
            // still throws.
            if (errors.Count > 0)
            {
                throw new GraphException(Context, OperationName, errors);
            }
            // A missing or non-object data, or data without the plan's field, throws one
            // synthesized error. A field that is present with a JSON null passes on to ReadData.
            if (!root.TryGetProperty("data", out JsonElement data) || data.ValueKind != JsonValueKind.Object
                || !data.TryGetProperty(Plan.FieldName, out JsonElement value))
            {
                throw new GraphException(Context, OperationName, new List<GraphError>
                {
                    new GraphError { Message = $"{OperationName}: the answer has no {Plan.FieldName}" },
                });
            }
            return ReadData<T>(value);
        }

        /// <summary>A result value (the field's data) read as the method's return type.</summary>
        public T ReadData<T>(JsonElement value) =>
            (T)(ZApiJson.FromJson(Plan.TypeMap, value, typeof(T), Context) ?? default(T));

        public static List<GraphError> ReadErrors(JsonElement answer)
        {
            var errors = new List<GraphError>();
            if (!answer.TryGetProperty("errors", out JsonElement list) || list.ValueKind != JsonValueKind.Array)
            {
                // An absent or non-array errors entry yields an empty list, which ReadAnswer takes
                // as success.
                return errors;
            }
            // The top-level extensions' operationId serves as a fallback for every error.
            // GetString yields null when extensions is not an object.
            string operationId = answer.TryGetProperty("extensions", out JsonElement top) ? GetString(top, "operationId") : null;
            foreach (JsonElement e in list.EnumerateArray())
            {
                var error = new GraphError { Message = GetString(e, "message") };
                if (e.TryGetProperty("path", out JsonElement path) && path.ValueKind == JsonValueKind.Array)
                {
                    error.Path = path.EnumerateArray().Select(ZApiJson.ToPlain).ToList();
                }
                if (e.TryGetProperty("extensions", out JsonElement x) && x.ValueKind == JsonValueKind.Object)
                {
                    error.Extensions.Exception = GetString(x, "exception");
                    error.Extensions.Reason = GetString(x, "reason");
                    error.Extensions.OperationId = GetString(x, "operationId");
                }
                // An error's own operationId wins; the top-level one fills it only when it is
                // null.
                error.Extensions.OperationId ??= operationId;
                errors.Add(error);
            }
            return errors;
        }

        /// <summary>
        /// Returns null unless o is an object whose named property is a JSON string, so a number or
        /// boolean there reads as null.
        /// </summary>
        private static string GetString(JsonElement o, string name) =>
            o.ValueKind == JsonValueKind.Object && o.TryGetProperty(name, out JsonElement v) && v.ValueKind == JsonValueKind.String
                ? v.GetString() : null;
    }
}
