using System;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Data
{
    /// <summary>
    /// An object that lives within a context and logs through it; it is never stored as such.
    /// </summary>
    public partial class TransientObject : IDisposable
    {
        private IZLogger _logSource;
        private IZLogger _log;

        public TransientObject()
        {
        }

        public TransientObject(IZContext context)
        {
            Context = context;
        }

        [JsonIgnore, InputIgnore, OutputIgnore]
        public IZContext Context { get; set; }

        /// <summary>
        /// The context's logger (or the app's, without a context), tagged with this type.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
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

        [JsonIgnore, InputIgnore, OutputIgnore]
        public bool IsDisposed { get; private set; }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
