using System;
using IZ.Core.Contexts;

namespace IZ.Core.Exceptions
{
    /// <summary>
    /// The caller asked for something that cannot be done with what it gave.
    /// </summary>
    public class ParameterZException : ZException
    {
        public ParameterZException(IZContext context, string message, Exception innerException = null) : base(context, message, innerException)
        {
        }

        /// <summary>
        /// A short machine-readable reason for the refusal, when there is one.
        /// </summary>
        public string Reason { get; set; }
    }
}
