using System.Collections.Generic;
using IZ.Core.Contexts;

namespace Veldetro.Core.Work
{
    /// <summary>
    /// The server's background-task host.
    /// </summary>
    public class WorkReceiver : LogicBase
    {
        /// <summary>
        /// Task names this receiver dispatches.
        /// </summary>
        public List<TaskName> SupportedTasks { get; } = new List<TaskName>
        {
            TaskName.DownloadSong,
        };

        /// <summary>
        /// Built with a null base argument; only the tasks listed in SupportedTasks are dispatched.
        /// </summary>
        public WorkReceiver() : base(null)
        {
        }
    }
}
