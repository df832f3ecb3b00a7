using System;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// A manager or controller that works within a context and logs through it.
    /// </summary>
    public class LogicBase : IDisposable
    {
        private IZLogger _logSource;
        private IZLogger _log;

        public LogicBase()
        {
        }

        public LogicBase(IZContext context)
        {
            Context = context;
        }

        public IZContext Context { get; set; }

        /// <summary>
        /// The context's logger (or the app's, without a context), tagged with this type.
        /// </summary>
        public IZLogger Log
        {
            get
            {
                var source = Context?.Log ?? ZEnv.Log;
                if (!ReferenceEquals(source, _logSource))
                {
                    _logSource = source;
                    _log = source?.ForContext(GetType());
                }
                return _log;
            }
        }

        public bool IsDisposed { get; private set; }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
