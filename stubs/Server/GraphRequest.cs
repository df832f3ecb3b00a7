// Stand-in for the program's server: one GraphQL request, parsed with HotChocolate.Language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using HotChocolate.Language;
using IZ.Core.Api;

namespace Veldetro.Server
{
    /// <summary>
    /// The operation a request body names: its kind, its one root field, the field's arguments
    /// keyed by argument name (variables put in), the result set and the selection it asks for.
    /// </summary>
    public class GraphRequest
    {
        public string OperationName { get; private set; }

        public Type Kind { get; private set; }

        public string Field { get; private set; }

        public JsonElement Arguments { get; private set; }

        public string ResultSet { get; private set; }

        public SelectionSetNode Selection { get; private set; }

        public Dictionary<string, FragmentDefinitionNode> Fragments { get; } = new Dictionary<string, FragmentDefinitionNode>();

        /// <summary>
        /// A body as the client posts it: a multipart form whose "operations" part is the request
        /// (its "map" and file parts put into the variables they name), or plain JSON.
        /// </summary>
        public static GraphRequest FromBody(string contentType, byte[] body)
        {
            if (contentType != null && contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, byte[]> parts = MultipartForm.Read(contentType, body);
                if (!parts.TryGetValue("operations", out byte[] operations))
                {
                    throw new InvalidDataException("The form has no operations part");
                }
                using JsonDocument doc = JsonDocument.Parse(operations);
                var payload = (Dictionary<string, object>)ZApiJson.ToPlain(doc.RootElement);
                if (parts.TryGetValue("map", out byte[] map) && map.Length > 0)
                {
                    using JsonDocument mapDoc = JsonDocument.Parse(map);
                    foreach (JsonProperty file in mapDoc.RootElement.EnumerateObject())
                    {
                        string text = parts.TryGetValue(file.Name, out byte[] content) ? Encoding.UTF8.GetString(content) : null;
                        foreach (JsonElement path in file.Value.EnumerateArray())
                        {
                            Place(payload, path.GetString(), text);
                        }
                    }
                }
                return FromJson(ZApiJson.Serialize(payload));
            }
            return FromJson(Encoding.UTF8.GetString(body));
        }

        public static GraphRequest FromJson(string json)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            JsonElement root = doc.RootElement;
            var request = new GraphRequest
            {
                OperationName = root.TryGetProperty("operationName", out JsonElement name) && name.ValueKind == JsonValueKind.String ? name.GetString() : null,
                ResultSet = root.TryGetProperty("extensions", out JsonElement x) && x.ValueKind == JsonValueKind.Object
                    && x.TryGetProperty("resultSet", out JsonElement set) && set.ValueKind == JsonValueKind.String ? set.GetString() : null,
            };
            root.TryGetProperty("variables", out JsonElement variables);
            request.Read(root.GetProperty("query").GetString(), variables);
            return request;
        }

        private void Read(string query, JsonElement variables)
        {
            DocumentNode document = Utf8GraphQLParser.Parse(query);
            foreach (FragmentDefinitionNode f in document.Definitions.OfType<FragmentDefinitionNode>())
            {
                Fragments[f.Name.Value] = f;
            }
            List<OperationDefinitionNode> operations = document.Definitions.OfType<OperationDefinitionNode>().ToList();
            OperationDefinitionNode operation = OperationName == null ? operations.SingleOrDefault()
                : operations.FirstOrDefault(o => o.Name?.Value == OperationName);
            if (operation == null)
            {
                throw new InvalidDataException(OperationName == null ? "The request holds no single operation" : $"No operation {OperationName}");
            }
            OperationName ??= operation.Name?.Value;
            Kind = operation.Operation == OperationType.Mutation ? typeof(ZMutationBase)
                : operation.Operation == OperationType.Subscription ? typeof(ZSubscriptionBase) : typeof(ZQueryBase);
            List<FieldNode> fields = operation.SelectionSet.Selections.OfType<FieldNode>().Where(f => f.Name.Value != "__typename").ToList();
            if (fields.Count != 1)
            {
                throw new InvalidDataException($"An operation here asks for one field, not {fields.Count}");
            }
            FieldNode field = fields[0];
            Field = field.Name.Value;
            Selection = field.SelectionSet;
            var arguments = new Dictionary<string, object>(StringComparer.Ordinal);
            foreach (ArgumentNode a in field.Arguments)
            {
                arguments[a.Name.Value] = ToPlain(a.Value, variables);
            }
            using JsonDocument args = JsonDocument.Parse(ZApiJson.Serialize(arguments));
            Arguments = args.RootElement.Clone();
        }

        private static object ToPlain(IValueNode value, JsonElement variables)
        {
            switch (value)
            {
                case VariableNode v:
                    return variables.ValueKind == JsonValueKind.Object && variables.TryGetProperty(v.Name.Value, out JsonElement found)
                        ? ZApiJson.ToPlain(found) : null;
                case ObjectValueNode o:
                    return o.Fields.ToDictionary(f => f.Name.Value, f => ToPlain(f.Value, variables));
                case ListValueNode l:
                    return l.Items.Select(i => ToPlain(i, variables)).ToList();
                case IntValueNode i:
                    return long.Parse(i.Value);
                case FloatValueNode d:
                    return double.Parse(d.Value, System.Globalization.CultureInfo.InvariantCulture);
                case BooleanValueNode b:
                    return b.Value;
                case NullValueNode:
                    return null;
                default:
                    return value.Value?.ToString();
            }
        }

        private static void Place(Dictionary<string, object> payload, string path, object value)
        {
            string[] steps = path.Split('.');
            object node = payload;
            for (int i = 0; i < steps.Length; i++)
            {
                bool last = i == steps.Length - 1;
                if (node is Dictionary<string, object> d)
                {
                    if (last) d[steps[i]] = value;
                    else node = d.TryGetValue(steps[i], out object next) && next != null ? next : d[steps[i]] = new Dictionary<string, object>();
                }
                else if (node is List<object> list && int.TryParse(steps[i], out int index) && index < list.Count)
                {
                    if (last) list[index] = value;
                    else node = list[index];
                }
            }
        }
    }
}
