/*
 * Wraps a planned execution as a StrawberryShake document, so the library's HTTP connection can
 * carry an operation planned from the type map; ToGraphRequest later unwraps it back to the
 * ExecutionResult.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using StrawberryShake;

namespace IZ.Client.Queries
{
    /// <summary>A planned call as the document of a StrawberryShake operation.</summary>
    public class GraphExecutionDocument : IDocument
    {
        public GraphExecutionDocument(ExecutionResult execution)
        {
            Execution = execution;
        }

        public ExecutionResult Execution { get; }

        /// <summary>
        /// Query is the fallback for any type other than Mutation or Subscription.
        /// </summary>
        public OperationKind Kind => Execution.Plan.ExecutionType switch
        {
            ApiExecutionType.Mutation => OperationKind.Mutation,
            ApiExecutionType.Subscription => OperationKind.Subscription,
            _ => OperationKind.Query,
        };

        public OperationRequest ToOperationRequest() =>
            new OperationRequest(Execution.OperationName, this, new Dictionary<string, object>(Execution.Variables));

        public override string ToString() => Execution.Document;
    }
}
