/*
 * Defines the argument objects for grading. GradePrepareOpts carries a challenge id with a
 * chaining setter. GradePrepareArgs extends it with session, score, part, exercise and stage
 * fields. GradeFinishArgs carries the session id, grading options, packed notes and an exercise
 * response, and its RequirePianoOptions checks the options before handing them back.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using MessagePack;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Grading
{
    public class GradePrepareOpts : TransientObject
    {
        /// Names the challenge instance the device played an exercise for.
        public string ChallengeId { get; set; }

        /// <summary>
        /// Sets ChallengeId and returns the same instance so calls can be chained. On a
        /// GradePrepareArgs the returned reference is still that object, though it is typed as the
        /// base.
        /// </summary>
        public GradePrepareOpts WithChallengeId(string challengeId)
        {
            ChallengeId = challengeId;
            return this;
        }
    }

    public class GradePrepareArgs : GradePrepareOpts
    {
        public string PracticeSessionId { get; set; }
        public string ScoreId { get; set; }
        public string ScorePartId { get; set; }
        public ExerciseKind ExerciseKind { get; set; }
        public int ExerciseSeed { get; set; }
        public string StageId { get; set; }
    }

    public class GradeFinishArgs : TransientObject
    {
        public string ScoreSessionId { get; set; }
        public GradingOptions Options { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so an object built without notes can be read
        /// without a null check.
        /// </summary>
        public List<string> PackedNotes { get; set; } = new List<string>();
        public ExerciseResponse ExerciseResponse { get; set; }

        public string ClientAttemptId { get; set; }

        public bool TimingCalibrated { get; set; }

        /// The piano options for this finish; throws when they or their playable
        /// reference are missing.
        internal GradingOptions RequirePianoOptions()
        {
            // Reads Options once into a local, so both checks and the return use the same
            // reference.
            var options = Options;
            if (options == null)
            {
                throw new ArgumentException(
                    "Piano finish requires grading options", nameof(Options));
            }
            // Whitespace-only ids fail too: "  " throws just as null or empty would.
            if (string.IsNullOrWhiteSpace(options.PlayableId))
            {
                throw new ArgumentException(
                    "Piano finish requires a playable reference", nameof(options.PlayableId));
            }
            return options;
        }
    }
}
