using System;
using System.Collections.Generic;
using IZ.Core.Data;
using Veldetro.Core.Grading.Feedback;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// The feedback an attempt was given: its digest, the lines and praise shown and the stars won.
    /// </summary>
    public class AttemptFeedbackSample : TransientObject
    {
        public AttemptFeedbackSample() : base(null) {}

        public string Id { get; set; }
        public DateTime CreatedAt { get; set; }
        public string ScoreId { get; set; }
        public string PartId { get; set; }
        public string Title { get; set; }
        public AttemptDigest Digest { get; set; }
        public List<string> Lines { get; set; }
        public string Praise { get; set; }
        public int Stars { get; set; }
    }
}
