using System;
using System.Collections.Generic;
using System.Linq;
using StrawberryShake;

namespace IZ.Client.Queries
{
    public static class OperationRequestExtensions
    {
        /// <summary>
        /// An operation split for the multipart layout: its JSON, and the files among its
        /// variables in order.
        /// </summary>
        public static (GraphRequest, List<GraphUpload>) ToGraphRequest(this OperationRequest request)
        {
            if (request.Document is not GraphExecutionDocument document)
            {
                throw new ArgumentException($"{request.Name} was not planned by the type map", nameof(request));
            }
            List<GraphUpload> uploads = request.Variables.Values.OfType<GraphUpload>().ToList();
            var variables = request.Variables.Where(v => v.Value is not GraphUpload).ToDictionary(v => v.Key, v => v.Value);
            return (new GraphRequest(document.Execution, variables), uploads);
        }
    }
}
