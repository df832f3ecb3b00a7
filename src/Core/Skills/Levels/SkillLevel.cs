/*
 * Ordered skill levels: four negative pre-beginner levels spaced by large powers of ten, then 0
 * through 8, so numeric order runs from MelodyIntro up to Expert.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Levels {
  [ApiDocs("Describes the feature set with which to play a song")]
  public enum SkillLevel {
    [ApiDocs("Never before seen")]
    MelodyIntro = -100000000,

    [ApiDocs("Never before seen")]
    MelodyOnly = -1000000,

    [ApiDocs("Never before seen")]
    BassOnly = -10000,

    [ApiDocs("Never before seen")]
    SimplifiedBass = -100,

    [ApiDocs("Unknown play-along beginner state")]
    TotalBeginner = 0,

    [ApiDocs("Time at 1/4")]
    Beginner = 1,

    [ApiDocs("Time at 2/4")]
    LowerIntermediate = 2,

    [ApiDocs("Time at 3/4")]
    Intermediate = 3,

    [ApiDocs("Time at at full tempo")]
    UpperIntermediate = 4,

    [ApiDocs("Release timing, ALL voices")]
    LowerAdvanced = 5,

    [ApiDocs("Dynamics")]
    Advanced = 6,

    [ApiDocs("Completely memorized, harder thresholds")]
    UpperAdvanced = 7,

    [ApiDocs("Uber-hard thresholds")]
    Expert = 8,

    /// <summary>
    /// NumLevels is 9, one past Expert; Infinity shares that value.
    /// </summary>
    NumLevels = 9,

    Infinity = NumLevels,

    PlayBold = TotalBeginner,

    /// <summary>
    /// None and NoSkill both equal MelodyIntro, the lowest value, not zero.
    /// </summary>
    None = MelodyIntro,

    NoSkill = MelodyIntro,

    /// <summary>
    /// MinimumIWant equals SimplifiedBass (-100); Experienced and SkilledMusician alias
    /// UpperAdvanced and Expert.
    /// </summary>
    MinimumIWant = SimplifiedBass,

    Experienced = UpperAdvanced,

    SkilledMusician = Expert,
  }
}
