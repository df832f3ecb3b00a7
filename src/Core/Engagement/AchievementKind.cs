using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Engagement;
/// <summary>Product constructs are PascalCase nouns; the milestone is why the player cares.</summary>
public enum AchievementKind
{
    /// <summary>
    /// Values are explicit, so reordering members keeps their numbers. Zero is the unset default.
    /// </summary>
    Unknown = 0,
    [ApiDocs("Finished a graded attempt")]
    FirstAttempt = 1,
    [ApiDocs("Practiced three days in a row")]
    ThreeDayStreak = 2,
    [ApiDocs("Reached beginner level in all twelve major keys")]
    AllMajorScales = 3,
    [ApiDocs("Passed a piece at its skill level")]
    FirstSong = 4,
    [ApiDocs("Played in a jam session")]
    FirstJam = 5,
    [ApiDocs("Practiced seven days in a row")]
    SevenDayStreak = 6,
}
