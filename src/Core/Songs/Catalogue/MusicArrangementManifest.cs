/*
 * Carries the inputs for one arrangement of a score: its MusicXML text, the target part (piano
 * unless set), its kind, and optional options, skill level and rights.
 */
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.Catalogue
{
    public class MusicArrangementManifest
    {
        public string ScoreId { get; set; } = "";
        public string MusicXml { get; set; } = "";
        public string PartId { get; set; } = "piano";
        public ScoreArrangementKind Kind { get; set; }
        public string? Options { get; set; }
        public SkillLevel? SkillLevel { get; set; }
        public string? Rights { get; set; }
    }
}
