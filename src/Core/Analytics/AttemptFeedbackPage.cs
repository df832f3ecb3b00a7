using System.Collections.Generic;
using IZ.Core.Data;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// One page of attempt-feedback rows, oldest first; <see cref="NextCursor"/> reads the next page, null at the end.
    /// </summary>
    public class AttemptFeedbackPage : TransientObject
    {
        public AttemptFeedbackPage() : base(null) {}

        public List<AttemptFeedbackSample> Samples { get; set; }

        public string NextCursor { get; set; }
    }
}
