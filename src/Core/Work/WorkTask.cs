using System;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Work
{
    /// <summary>
    /// One row of the persisted background-task queue.
    /// </summary>
    [Table("WorkTasks")]
    [ApiIndex(nameof(CompletedAt), nameof(Task))]
    public class WorkTask : ModelId, ICreatedAt
    {
        /// <summary>
        /// Indexed together with CompletedAt, so pending rows of one task name can be found by
        /// query.
        /// </summary>
        public TaskName Task { get; set; }

        [ApiDocs("Any input data required for the task")]
        public string Data { get; set; }

        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Completion time; null while the task is still pending.
        /// </summary>
        public DateTime? CompletedAt { get; set; }

        /// <summary>
        /// Both base arguments are null, so a new row starts with no context.
        /// </summary>
        public WorkTask() : base(null, null)
        {
        }
    }
}
