using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// How rhythm practice credits timing mastery.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Two gates</b>, both required: the session must have measured Timing
    /// on a calibrated device, and the attempt's rhythm match must credit
    /// mastery. Then a separate timing-only history line is added to the
    /// playing user's <see cref="UserSkillSong"/> for each matched playable.
    /// </para>
    /// <para>
    /// <b>Attribution</b> is automatic: <see cref="RhythmCatalogue.Match"/>
    /// resolves the attempt's beat window over the played part to catalogue
    /// entries (score + part + playable indexes), and each entry's playables
    /// get the credit line.
    /// </para>
    /// </remarks>
    public static class RhythmAttribution
    {
        /// <summary>
        /// The mastery gate: a calibrated session, no wait-for-me, a skill with
        /// timing attack enabled, and options that measured Timing.
        /// </summary>
        public static bool AllowsMastery(GradingOptions options, bool timingCalibrated)
        {
            // Each gate fails closed: a null options, an uncalibrated device, wait-for-me, a skill
            // without timing attack, or Timing not measured all deny credit.
            if (!timingCalibrated || options == null) return false;
            if (options.WaitForMe) return false;
            if (!SkillLevels.IsTimingAttackEnabled(options.Skill)) return false;
            if (!GradedDimensionsOps.Measures(options.MeasuredDimensions, GradedDimensions.Timing))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves, matches, and attributes one practice session's rhythm
        /// credit. No-op unless the mastery gate passes, the attempt's match
        /// credits mastery, and the catalogue matches the window to parts and
        /// playables of the played instrument.
        /// </summary>
        public static async Task ApplyMatched(
            IZContext context,
            TuneUser user,
            ScorePart playedPart,
            GradedAttempt attempt,
            bool timingCalibrated)
        {
            // MatchAttempt checks this gate again with calibration forced true, so the calibration
            // flag is enforced only here.
            if (!AllowsMastery(attempt.Options, timingCalibrated)) return;
            RhythmMatch inferred = MatchAttempt(playedPart, attempt);
            if (inferred == null || !inferred.CreditsMastery) return;

            var entries = RhythmCatalogue.Match(
                playedPart,
                attempt.Options.BeatStart,
                attempt.Options.BeatStop);
            // No catalogued pattern covers this window, so nothing is written and no queries run.
            if (entries.Count == 0) return;

            // The parts query loads every part of the matched scores. The per-entry lookup below
            // then narrows to each entry's part id.
            var scoreIds = entries.Select((e) => e.ScoreId).Distinct().ToList();
            List<ScorePart> parts = await context
                .QueryFor<ScorePart>(tracking: DataModelTracking.Full)
                .Filter((p) => scoreIds.Contains(p.ScoreId))
                .LoadDataModelsAsync();
            if (parts.Count == 0) return;

            var partIds = parts.Select((p) => p.Id).Distinct().ToList();
            // Every matching row is loaded, so each playable below finds its existing row.
            List<UserSkillSong> skillSongs = await context
                .QueryFor<UserSkillSong>(tracking: DataModelTracking.Full)
                .Filter(
                    (s) => s.UserId == user.Id &&
                        (int)s.InstrumentType == (int)playedPart.Instrument &&
                        scoreIds.Contains(s.ScorePartScoreId) &&
                        partIds.Contains(s.ScorePartId) &&
                        s.PlayableIndex > 0)
                .LoadDataModelsAsync();

            foreach (RhythmCatalogueEntry entry in entries)
            {
                ScorePart part = parts.FirstOrDefault(
                    (p) => p.ScoreId == entry.ScoreId && p.Id == entry.PartId);
                // The entry names a part that did not load, so it is skipped rather than creating
                // rows without a part.
                if (part == null) continue;

                // Duplicate indexes within one entry are credited once. Overlapping entries can
                // still credit the same playable again.
                foreach (long playable in entry.PlayableIndexes
                    .Where((i) => i > 0)
                    .Distinct()
                    .Take(64))
                {
                    UserSkillSong skillSong = skillSongs.FirstOrDefault(
                        (s) => s.ScorePartScoreId == part.ScoreId &&
                            s.ScorePartId == part.Id &&
                            s.PlayableIndex == playable);
                    if (skillSong == null)
                    {
                        skillSong = new UserSkillSong
                        {
                            Context = context,
                            UserId = user.Id,
                            Skill = SkillLevel.MelodyIntro,
                            InstrumentType = part.Instrument,
                            ScorePartScoreId = part.ScoreId,
                            ScorePartId = part.Id,
                            ScorePart = part,
                            PlayableIndex = playable,
                            PlayCount = 0,
                            DecayedAt = ZEnv.Now,
                        };
                        // Adding to the in-memory list lets a later entry for the same playable
                        // reuse this row instead of adding a duplicate.
                        skillSongs.Add(skillSong);
                        await context.Data.AddAsync(skillSong);
                    }
                    skillSong.ScorePart = part;
                    skillSong.PlayCount++;

                    // Timing-only credit line.
                    skillSong.AddHistory(History(user, attempt, inferred, part, playable));
                }
            }
        }

        /// <summary>
        /// Matches the attempt's played onsets against the part's onsets in the
        /// attempt's beat window, both scaled by the tempo multiplier. Null when
        /// the mastery gate fails, the multiplier is not a positive finite
        /// number, the window has no onsets, or more than 128 distinct onsets
        /// were played.
        /// </summary>
        public static RhythmMatch MatchAttempt(ScorePart part, GradedAttempt attempt)
        {
            if (!AllowsMastery(attempt.Options, true)) return null;

            double multiplier = (double)attempt.Options.TempoMultiplier;
            // The multiplier divides hit times and scales the note length and tempo, so zero,
            // negative, NaN or infinite values would corrupt both sides of the match.
            if (multiplier <= 0d || double.IsNaN(multiplier) || double.IsInfinity(multiplier)) return null;
            // At 1.0 this is 120 ms, and at 0.5 it is 60 ms.
            int noteValueMs = (int)Math.Round(120d * multiplier);   // 120 ms @1.0

            // Only the tempo at the window's first beat is used, so a tempo change inside the
            // window is not followed.
            int tempoBpm = (int)Math.Round(BeatToTime.GetTempoAtBeatNumber(
                part,
                attempt.Options.BeatStart).Bpm * multiplier);

            var onsets = RhythmOnsets.Collect(
                part,
                noteValueMs,
                attempt.Options.BeatStart,
                attempt.Options.BeatStop,
                false);
            if (onsets.Count == 0) return null;

            // Dividing by the multiplier maps played times onto the score's own timeline. At 0.5
            // speed, a hit at 4 s compares with a score onset at 8 s.
            var hits = attempt.PlayedNotes
                .Select((n) => (double)n.TimeStart / multiplier)
                .Distinct()
                .OrderBy((t) => t)
                .Take(129)
                .ToList();
            if (hits.Count > 128) return null;

            return RhythmMatch.Match(
                onsets.Select((o) => o.Seconds).ToList(),
                hits,
                RhythmTrainingRound.BeatSeconds(tempoBpm),
                true,
                false,
                tempoBpm);
        }

        private static UserScoreHistory History(
            TuneUser user,
            GradedAttempt attempt,
            RhythmMatch timing,
            ScorePart part,
            long playable)
        {
            // The same fraction fills both score arguments, so the overall score equals Timing.
            short score = Bips.FromFraction(timing.Score);
            var credit = GradedAttempt.ForTimingCredit(
                score,
                score,
                (uint)timing.Hits,
                (uint)timing.Expected,
                (uint)timing.Extras,
                attempt.Minutes > 0 ? attempt.Minutes : 0.01,
                GradingOptions.ForTimingCredit(
                    attempt.Options.Skill,
                    attempt.Options.Speed),
                part);

            return new UserScoreHistory
            {
                PlayableIndex = playable,
                Skill = attempt.Options.Skill,
                // Overall score and Timing are both the timing credit.
                Score = score,
                Timing = score,
                Points = (ulong)timing.Hits,
                NotesHit = (uint)timing.Hits,
                NoteCount = (uint)timing.Expected,
                NotesExtra = (uint)timing.Extras,
                MinutesPlayed = attempt.Minutes,
                UserId = user.Id,
                User = user,
                ScorePartId = part.Id,
                ScorePart = part,
                ScorePartScoreId = part.ScoreId,
                GradedAttempt = credit,
                CreatedAt = ZEnv.Now,
            };
        }
    }
}
