using System.Collections.Generic;

namespace IZ.Core.Api
{
    /// <summary>One entry of a GraphQL answer's errors.</summary>
    public class GraphError
    {
        public string Message { get; set; }

        public List<object> Path { get; set; }

        public GraphErrorExtensions Extensions { get; set; } = new GraphErrorExtensions();
    }
}
