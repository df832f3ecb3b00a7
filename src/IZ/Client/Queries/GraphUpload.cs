using System;
using System.IO;

namespace IZ.Client.Queries
{
    /// <summary>A file passed as an operation's variable, sent as a part of its own.</summary>
    public class GraphUpload
    {
        private readonly Func<Stream> _open;

        public GraphUpload(string name, Func<Stream> open)
        {
            Name = name;
            _open = open;
        }

        public string Name { get; }

        public Stream OpenReadStream() => _open();
    }
}
