/*
 * These tests check small pure rules against fixed inputs, with no program started. The rules
 * cover lesson round refusal codes, password strength, rewriting video poster URLs onto the app's
 * origin, formatting a video's duration, and mapping an instrument type to its category.
 */
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Auth;
using Veldetro.Core.Songs;
using Veldetro.Core.WebPages.Videos;
using Xunit;

namespace Program.Tests.AppCore
{
    public class AppCoreRulesTests
    {
        [Fact]
        public void LessonRoundCompletesItsStepOnlyWhenPassedLevelledUpAndGainingStars()
        {
            // The first call completes the step (null). Each later call changes one input: a false
            // third argument gives below_passing, a false second argument gives no_level_up, and
            // equal first and last values (2 and 2) give no_star_gain.
            Assert.Null(CtaAttemptOutcomes.LessonRefusal(0, true, true, 1));
            Assert.Equal("below_passing", CtaAttemptOutcomes.LessonRefusal(0, true, false, 1));
            Assert.Equal("no_level_up", CtaAttemptOutcomes.LessonRefusal(0, false, true, 1));
            Assert.Equal("no_star_gain", CtaAttemptOutcomes.LessonRefusal(2, true, true, 2));
        }

        [Fact]
        public void PasswordNeedsLengthLetterAndNumber()
        {
            // "piano2024" passes. "pia2" is too short, "12345678" has no letter, and "pianopiano"
            // has no digit.
            Assert.Null(PasswordRules.Problem("piano2024"));
            Assert.NotNull(PasswordRules.Problem("pia2"));
            Assert.NotNull(PasswordRules.Problem("12345678"));
            Assert.NotNull(PasswordRules.Problem("pianopiano"));
        }

        [Fact]
        public void PosterOfTheSitesOwnHostIsReadThroughTheAppOrigin()
        {
            // A relative path is joined to the app origin, and the base's own path "/json" is
            // dropped.
            Assert.Equal("http://127.0.0.1:5000/videos/a.jpg", VideoHost.SameOrigin("http://127.0.0.1:5000/json", "/videos/a.jpg"));
            // This URL on another host is moved onto the app origin with its path and query kept,
            // while the next one is returned unchanged.
            Assert.Equal("http://127.0.0.1:5000/v/a.jpg?s=1", VideoHost.SameOrigin("http://127.0.0.1:5000", "https://assets.calrotec.example/v/a.jpg?s=1"));
            Assert.Equal("https://img.example.org/a.jpg", VideoHost.SameOrigin("http://127.0.0.1:5000", "https://img.example.org/a.jpg"));
        }

        [Fact]
        public void DurationReadsAsAClock()
        {
            // 44.6 seconds reads 0:45, so the value is rounded and not cut. 3725 seconds is 1 h 2
            // min 5 s, so an hour field appears.
            Assert.Equal("0:45", new WebPageVideo { DurationSeconds = 44.6 }.DurationText());
            Assert.Equal("1:02:05", new WebPageVideo { DurationSeconds = 3725 }.DurationText());
            Assert.Equal(InstrumentCategory.Reed, InstrumentTypes.ToInstrumentCategory(InstrumentType.Clarinet));
        }
    }
}
