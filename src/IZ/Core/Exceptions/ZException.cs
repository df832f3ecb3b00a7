using System;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Exceptions
{
    /// <summary>
    /// An error raised within a context; it keeps the context so handlers can log through it.
    /// </summary>
    public abstract class ZException : Exception
    {
        protected ZException(IZContext context, string message, Exception innerException = null) : base(message, innerException)
        {
            Context = context;
        }

        public IZContext Context { get; }

        public IZLogger Log => Context?.Log ?? ZEnv.Log;
    }
}
