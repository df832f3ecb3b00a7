using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Help
{
    /// <summary>
    /// One captured log file: which file, and its text.
    /// </summary>
    public class AdminSupportLog : TransientObject
    {
        /// <summary>
        /// A transient record built for the admin site, not a stored table.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>Number of lines.</summary>
        public int LineCount { get; set; }

        /// <summary>True when only part of the file was captured.</summary>
        public bool Truncated { get; set; }

        /// <summary>The captured text.</summary>
        public string Text { get; set; }
    }
}
