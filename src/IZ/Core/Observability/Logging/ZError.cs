/*
 * Turns an exception into a plain error value. The caller names the top level, and each inner
 * exception recursively becomes a nested ZError named after its type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace IZ.Core.Observability.Logging
{
    /// <summary>
    /// A named problem reported back to the caller instead of thrown; an exception behind it is
    /// kept as plain values.
    /// </summary>
    public class ZError : TransientObject
    {
        /// <summary>
        /// Leaves every member null; Data has no setter, so only the other constructor fills it.
        /// </summary>
        public ZError()
        {
        }

        public ZError(string name, string message, IZContext context, Exception exception = null) : base(context)
        {
            Name = name;
            Message = message;
            if (exception == null) return;
            // Trimming the trailing \r keeps CRLF stack traces clean; a null trace stays null.
            StackTrace = exception.StackTrace?.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            Data = exception.Data;
            if (exception.InnerException != null)
                InnerException = new ZError(exception.InnerException.GetType().Name, exception.InnerException.Message, context, exception.InnerException);
        }

        public string Name { get; set; }

        public string Message { get; set; }

        public List<string> StackTrace { get; set; }

        public IDictionary Data { get; }

        public ZError InnerException { get; set; }

        /// <summary>
        /// Nests inner errors in brackets, e.g. "Outer: a (Inner: b)".
        /// </summary>
        public override string ToString() => InnerException == null ? $"{Name}: {Message}" : $"{Name}: {Message} ({InnerException})";
    }
}
