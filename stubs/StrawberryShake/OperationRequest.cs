// Stand-in for StrawberryShake.OperationRequest: a named operation, its document and its variables.
using System;
using System.Collections.Generic;

namespace StrawberryShake
{
    public class OperationRequest
    {
        public OperationRequest(string name, IDocument document, IReadOnlyDictionary<string, object> variables = null)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Document = document ?? throw new ArgumentNullException(nameof(document));
            Variables = variables ?? new Dictionary<string, object>();
        }

        public string Name { get; }

        public IDocument Document { get; }

        public IReadOnlyDictionary<string, object> Variables { get; }
    }
}
