using System.Collections.Generic;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// What moving one family to its canonical page does: the redirects, the lesson remaps, and
    /// whether it may go ahead.
    /// </summary>
    public class MusicWorkPlan
    {
        public MusicWorkFamily Family { get; set; }
        public string ScoreId { get; set; }
        public string SongId { get; set; }
        public string PartId { get; set; }
        public string PlayableId { get; set; }
        public ScoreArrangementKind ArrangementKind { get; set; }
        public List<string> SongRowConsumers { get; set; } = new List<string>();
        public string CanonicalPageId { get; set; }
        public bool PromoteWorkRoot { get; set; }
        public bool CanonicalIsNew { get; set; }
        public List<string> ExtraArrangementsRefused { get; } = new List<string>();
        public List<MusicWorkRedirect> Redirects { get; } = new List<MusicWorkRedirect>();
        public List<string> LessonPageRemaps { get; } = new List<string>();
        public MusicWorkPlanStatus Status { get; set; }
        public string Reason { get; set; }
    }
}
