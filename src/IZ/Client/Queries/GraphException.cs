using System.Collections.Generic;
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace IZ.Client.Queries
{
    /// <summary>
    /// A GraphQL answer that carried errors; each keeps the server's exception type and reason.
    /// </summary>
    public class GraphException : ZException
    {
        public List<GraphError> Errors { get; }

        public string OperationName { get; }

        public string OperationId => Errors.Select(e => e.Extensions?.OperationId).FirstOrDefault(id => id != null);

        public GraphException(IZContext context, string operationName, List<GraphError> errors)
            : base(context, string.Join("\n", errors.Select(e => e.Message)))
        {
            OperationName = operationName;
            Errors = errors;
        }
    }
}
