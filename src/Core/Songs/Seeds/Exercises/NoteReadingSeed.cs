using System.Linq;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    /// <summary>
    /// Note Reading. Name each note or chord shown on the staff. Three stages: Middle C Position,
    /// Treble Staff and Triads.
    /// </summary>
    public partial class NoteReadingSeed
    {
        public const string SongId = "note-reading";

        public const int StageVersion = 1;

        public static readonly string[] StageIds = { "middle-c-position", "treble-staff", "triads" };

        public static string TitleFor(string stageId)
        {
            return stageId switch
            {
                "treble-staff" => "Treble Staff",
                "triads" => "Triads",
                _ => "Middle C Position",
            };
        }

        public static bool IsStageScore(string scoreId)
        {
            return StageIds.Any(stage => SongId + "-" + $"{TitleFor(stage)} v{StageVersion}".ToKebabCase(true) == scoreId);
        }
    }
}
