using IZ.Core.Data;
using Veldetro.Core.Engraving;

namespace Veldetro.Core.Users {
    /// <summary>
    /// A reader's answer to "may I display this music?" — the outcome, and the
    /// visualization it settled on, if any.
    /// </summary>
    public class MusicDisplayResult : TransientObject {
        /// <summary>
        /// Set by whoever answers the question; a new result has the enum's default value.
        /// </summary>
        public MusicDisplayOutcome Outcome { get; set; }
        /// <summary>
        /// Null when no visualization was settled on.
        /// </summary>
        public EngravingVisualization? Value { get; set; }

        /// <summary>
        /// Passes null to the TransientObject base.
        /// </summary>
        public MusicDisplayResult() : base(null) { }
    }

    /// <summary>
    /// Music-display choices kept per reader: the acknowledged visualization and the
    /// debug tier's unsaved one.
    /// </summary>
    public sealed class MusicDisplayCache {
        /// <summary>Keyed per reader.</summary>
        public string Account { get; set; } = "";
        /// <summary>The saved acknowledgment.</summary>
        public EngravingVisualization? Acknowledged { get; set; }
        /// <summary>The debug tier's unsaved choice.</summary>
        public EngravingVisualization? Unsaved { get; set; }
    }
}
