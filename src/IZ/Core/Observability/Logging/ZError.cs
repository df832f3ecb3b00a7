using System;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace IZ.Core.Observability.Logging
{
    /// <summary>
    /// A named problem reported back to the caller instead of thrown.
    /// </summary>
    public class ZError : TransientObject
    {
        public ZError(string name, string message, IZContext context, Exception exception = null) : base(context)
        {
            Name = name;
            Message = message;
            Exception = exception?.Message;
        }

        public string Name { get; set; }

        public string Message { get; set; }

        public string Exception { get; set; }

        public override string ToString() => Exception == null ? $"{Name}: {Message}" : $"{Name}: {Message} ({Exception})";
    }
}
