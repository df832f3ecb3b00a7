using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;
namespace Veldetro.Core.Engagement;
/// <summary>
/// The candidate source the interface composes. <c>Mirror</c> produces deterministic
/// candidates from gradebooks and proposals; <c>TuneBoy</c> forwards the same method,
/// relays observations, and consumes server-stamped assignments.
/// </summary>
public interface IEngagementSource
{
    /// <summary>
    /// Deterministically orders the round-1 candidate set and returns at most
    /// `count`. `UserOnboarding` IS the consent to serve the instrument and arrives
    /// on the request; there is no policy branch here. Reads no shortcut
    /// juncture: session and shortcut grades stay out of the learner model.
    /// </summary>
    Task<List<Recommendation>> Recommend(IZContext context, TuneUser user, int count);

    /// <summary>
    /// Selects the stable-machine first-run path and stamps its per-account cohort.
    /// A valid prior stamp remains authoritative; concurrent Engagement-Store writers are
    /// compare-and-swapped so this candidate-server slice does not replace it.
    /// </summary>
    Task<OnboardingPath> ChoosePath(IZContext context, TuneUser user, UserOnboarding onboarding);
}
/// <summary>
/// The four answers the discovery screen collects before the first practice recommendation.
/// Every value has an explicit zero/unknown state so a partial form can be detected honestly.
/// </summary>
[ApiDocs("How the learner will play; the virtual keyboard is the default when no MIDI is present")]
public enum OnboardingDevice
{
    /// <summary>
    /// Zero marks an unanswered question, so a partial form can be told apart from a real choice.
    /// </summary>
    Unknown = 0,
    [ApiDocs("A MIDI keyboard")]
    Midi = 1,
    /// <summary>
    /// Per the enum's docs, this is the default device when no MIDI keyboard is present.
    /// </summary>
    [ApiDocs("The on-screen keyboard")]
    Virtual = 2,
    [ApiDocs("An acoustic piano through the microphone")]
    Microphone = 3,
}
/// <summary>What the learner came for; picks the candidate pool for the first-session path.</summary>
[ApiDocs("What the learner came for; picks the candidate pool for the first-session path")]
public enum OnboardingGoal
{
    Unknown = 0,
    [ApiDocs("Play songs")]
    Songs = 1,
    [ApiDocs("Understand music theory")]
    Theory = 2,
    [ApiDocs("Build technique")]
    Technique = 3,
    [ApiDocs("Play with friends")]
    Friends = 4,
}
/// <summary>
/// Open-ended multiple selection is a set of goal bits, never a scalar answer record. This keeps
/// early datasets reusable before the entitlement-aware target composer narrows the candidates.
/// </summary>
[Flags]
public enum OnboardingGoalFlags : uint
{
    /// <summary>
    /// None is zero, so testing any set for None with HasFlag is always true. Compare against None
    /// directly instead.
    /// </summary>
    None = 0,
    /// <summary>
    /// The bit for a goal is 1 &lt;&lt; (goal - 1). For example, OnboardingGoal.Technique = 3 maps
    /// to 1U &lt;&lt; 2 = 4.
    /// </summary>
    Songs = 1U << 0,
    Theory = 1U << 1,
    Technique = 1U << 2,
    Friends = 1U << 3,
}
/// <summary>The music the learner wants; selects a lesson or today's library.</summary>
[ApiDocs("The music the learner wants; selects a lesson or today's library")]
public enum OnboardingInterest
{
    Unknown = 0,
    [ApiDocs("A mix")]
    Mix = 1,
    [ApiDocs("Classical")]
    Classical = 2,
    [ApiDocs("Pop and rock")]
    PopRock = 3,
    [ApiDocs("Jazz and blues")]
    JazzBlues = 4,
}
/// <summary>Self-declared starting level; sets the first practice targets.</summary>
[ApiDocs("Self-declared starting level; sets the first practice targets")]
public enum OnboardingLevel
{
    Unknown = 0,
    [ApiDocs("Never played")]
    Beginner = 1,
    [ApiDocs("Knows a few pieces")]
    SomeExperience = 2,
    [ApiDocs("Played before, coming back")]
    Returning = 3,
    [ApiDocs("Already plays comfortably")]
    Advanced = 4,
}
/// <summary>
/// Level answers as a set of bits, one per starting level.
/// </summary>
[Flags]
public enum OnboardingLevelFlags : uint
{
    None = 0,
    /// <summary>
    /// The same mapping as the goal flags: OnboardingLevel.Advanced = 4 maps to 1U &lt;&lt; 3 = 8.
    /// </summary>
    Beginner = 1U << 0,
    SomeExperience = 1U << 1,
    Returning = 1U << 2,
    Advanced = 1U << 3,
}
/// <summary>
/// There is no Unknown member and the ids start at 0, so a default value reads as Goal.
/// </summary>
public enum OnboardingQuestionId
{
    Goal = 0,
    Experience = 1,
    Interest = 2,
    Device = 3,
}
/// <summary>The surface that opened onboarding; recorded once on the durable row.</summary>
[ApiDocs("The surface that opened onboarding")]
public enum OnboardingSource
{
    /// <summary>
    /// Zero marks a source that was not recorded. It is never a real surface.
    /// </summary>
    Unknown = 0,
    [ApiDocs("The marketing home")]
    Home = 1,
    [ApiDocs("A hosted video finished")]
    VideoComplete = 2,
    [ApiDocs("An accepted graded song")]
    GradedSongComplete = 3,
}
/// <summary>
/// What a recommended play is for. `Play with friends` is a member even though the
/// friends-graph source is future work — an empty candidate set, never a missing variant.
/// </summary>
public enum RecommendationKind
{
    Unknown = 0,
    [ApiDocs("The next chunk of a piece the learner is working on")]
    NextChunk = 1,
    [ApiDocs("Something else in a key the learner already plays")]
    SameKey = 2,
    [ApiDocs("A neighboring key on the circle of fifths")]
    NeighborKey = 3,
    [ApiDocs("The next step of a lesson in progress")]
    LessonStep = 4,
    [ApiDocs("A skill that has decayed since it was last played")]
    FadingSkill = 5,
    [ApiDocs("A step of the first-session path")]
    OnboardingStep = 6,
    /// <summary>
    /// Always a valid member. An empty friends source yields no candidates rather than a missing
    /// variant.
    /// </summary>
    [ApiDocs("Play the piece just mastered with a friend")]
    PlayWithFriend = 7,
    /// <summary>
    /// Exploratory picks are deliberate, so they should not be filtered out as poor matches.
    /// </summary>
    [ApiDocs("An exploratory pick, so the policy keeps learning")]
    Explore = 8,
}
