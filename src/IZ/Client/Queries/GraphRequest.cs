/*
 * Builds the JSON body of an HTTP GraphQL request from an execution and its file-free variables;
 * ExecutionRequest.Read on the server parses this same layout.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Api;

namespace IZ.Client.Queries
{
    /// <summary>The JSON part of an operation sent over HTTP; its files travel beside it.</summary>
    public class GraphRequest
    {
        public GraphRequest(ExecutionResult execution, IReadOnlyDictionary<string, object> variables)
        {
            Execution = execution;
            Variables = variables;
        }

        public ExecutionResult Execution { get; }

        /// <summary>The variables sent, files left out.</summary>
        public IReadOnlyDictionary<string, object> Variables { get; }

        public string ToPayload()
        {
            var payload = new Dictionary<string, object>
            {
                ["query"] = Execution.Document,
                ["operationName"] = Execution.OperationName,
                ["variables"] = Variables.ToDictionary(v => v.Key, v => v.Value),
            };
            // The resultSet extension is written only for a named result set; without it, Read
            // passes null to the ResultSet.
            if (Execution.Plan.ResultSet.Name != null)
            {
                payload["extensions"] = new Dictionary<string, object> { ["resultSet"] = Execution.Plan.ResultSet.Name };
            }
            return ZApiJson.Serialize(payload);
        }
    }
}
