/*
 * Extension predicates that read NoteFlag bits to classify a note's stem, grace status, ties,
 * timing and grading. HasFlag is true only when every bit of the tested flag is set.
 */
using System;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Songs.Scores
{
    public static class NoteFlags
    {
        public static bool HasStem(this NoteFlag f)
        {
            return f.HasFlag(NoteFlag.StemDown) || f.HasFlag(NoteFlag.StemUp);
        }

        public static bool IsGraceNote(this NoteFlag f)
        {
            return f.HasFlag(NoteFlag.Acciacatura) || f.HasFlag(NoteFlag.Appoggiatura);
        }

        /// <summary>
        /// Chord members and grace notes do not move the beat forward, so only other notes advance
        /// time.
        /// </summary>
        public static bool AdvancesTime(this NoteFlag f)
        {
            return !f.HasFlag(NoteFlag.Chord) && !f.IsGraceNote();
        }

        /// <summary>
        /// A rest counts as hidden only when its notehead is None.
        /// </summary>
        public static bool IsHiddenRest(this Note n)
        {
            return n.Flags.HasFlag(NoteFlag.Rest) && n.NoteHead == NoteHead.None;
        }

        /// <summary>
        /// Notes that continue a tie, grace notes and cue notes are all left out of grading.
        /// </summary>
        public static bool IsGradingSkipped(this NoteFlag f) => f.IsTiedToPriorNote() || f.IsGraceNote() ||
            f.HasFlag(NoteFlag.Cue);

        /// <summary>
        /// a TieStart or TieBoth
        /// </summary>
        public static bool IsTiedToNextNote(this NoteFlag f)
        {
            return f.HasFlag(NoteFlag.TieStart);
        }

        public static bool IsTie(this NoteFlag f)
        {
            return f.HasFlag(NoteFlag.TieStart) || f.HasFlag(NoteFlag.TieStop);
        }

        /// <summary>
        /// a TieStop or TieBoth
        /// </summary>
        public static bool IsTiedToPriorNote(this NoteFlag f)
        {
            return f.HasFlag(NoteFlag.TieStop);
        }

        /// <summary>
        /// Returns 0 when both tie ends are set, 1 for a start only, -1 for a stop only, and null
        /// when neither is set.
        /// </summary>
        public static int? GetTieState(this NoteFlag f)
        {
            if (f.HasFlag(NoteFlag.TieStart) && f.HasFlag(NoteFlag.TieStop))
            {
                return 0;
            }
            if (f.HasFlag(NoteFlag.TieStart))
            {
                return 1;
            }
            if (f.HasFlag(NoteFlag.TieStop))
            {
                return -1;
            }
            return null;
        }
    }
}
