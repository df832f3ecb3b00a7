/*
 * Extension methods that turn graded objects' counts and timing offsets into points and bip
 * scores, where 10000 is a full mark. A graded note fills its own grade through ComputeTiming and
 * ComputeScore. Parents call RollupGrade, which sums the children's points and counts, merges
 * their offsets, applies extra-note penalties and then computes Score. Offsets become errors in
 * [-1, 1] after a ±0.05 perfect band, and Diff and EqualGrade compare two grades.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Exercises;
using IZ.Core.Data;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;
using MessagePack;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Grading.Gradings;

namespace Veldetro.Core.Grading.Graded
{
    public static class Grading
    {



        /// <summary>
        /// Offsets within ±0.05 count as perfect in ComputeTimingErrorAmount.
        /// </summary>
        public static readonly decimal PerfectScoreTiming = 0.05m;

        public static readonly decimal MaxTimingError = 0.15m;

        public static readonly decimal TimingWindow = 0.20m;
        public static double ComputeTimingError(this IGradedObject obj, decimal timing)
        {
            // Clamped to [-1, 1]; an object with no countable notes has no timing error.
            return obj.NoteCount > 0 ? Math.Max(-1, Math.Min(1, ComputeTimingErrorAmount(timing))) : 0;
        }

        public static decimal GetSecondsPlayed(this IGradedObject obj, GradingOptions opts=null)
        {
            return GetSecondsPlayed(obj.PlayedNotes,(opts ?? obj.Options).Speed);
        }

        public static decimal GetSecondsPlayed(this IEnumerable<PlayedNote> ns, int speed)
        {
            List<PlayedNote> notes = ns.ToList();
            decimal bps = speed <= 0 ? 1 : speed/100.0m;
            // first note is free, time it takes to play the notes minus lead in and lead out (we can't know these)
            return 1+(notes.Any() ? Math.Max(0, notes.Max(n => n.TimeEnd ?? n.TimeStart)- notes.Min(n => n.TimeStart)) / bps : 0);
            
        }
        private static double ComputeTimingErrorAmount(decimal timing)
        {
            decimal delta = timing;

            // Reduce T so that it's zero when anywhere inside the perfect-score band
            if (delta > PerfectScoreTiming)
                delta -= PerfectScoreTiming; // late (or early, e.g., release too fast)
            else if (delta < -PerfectScoreTiming)
                delta += PerfectScoreTiming; // etc.
            else
                return 0; // in the perfect-score zone, zero error
            // For example, 0.20 loses the 0.05 band and becomes 0.15 / 0.30 = 0.5, while -0.35
            // becomes -1.0.
            return (double)(delta / 0.30m);
        }
        public static void ZeroGrade(this IGradedObject obj)
        {
            // Bip scores are left as they are, so callers set them afterwards.
            obj.NotesHit = 0;
            obj.NoteCount = 0;
            obj.NotesExtra = 0;
            obj.TimingAttack = 0;
            obj.TimingRelease = 0;
            obj.Points = 0;
        }

        /// <summary>
        /// Diff two graded objects,  
        /// </summary>
        public static Dictionary<string,double> Diff(this IGradedObject o, IGradedObject other)
        {
            var diffs = new Dictionary<string, double>();

            // Each entry is other minus o for a field that differs, so an empty result means the
            // compared fields match.
            if(o.Points != other.Points ) diffs["Points"] = (double)other.Points - o.Points;

            if(o.Timing != other.Timing ) diffs["Timing"] = other.Timing - o.Timing;
            if(o.TimingAttack != other.TimingAttack ) diffs["TimingAttack"] = (double)(other.TimingAttack - o.TimingAttack);
            if(o.TimingRelease != other.TimingRelease ) diffs["TimingRelease"] =  (double)(other.TimingRelease - o.TimingRelease);
            if(o.Accuracy != other.Accuracy ) diffs["Accuracy"] =  other.Accuracy - o.Accuracy;
            if(o.Dynamics != other.Dynamics ) diffs["Dynamics"] =  other.Dynamics - o.Dynamics;
            if(o.NotesHit != other.NotesHit ) diffs["NotesHit"] =  (double)other.NotesHit - o.NotesHit;
            if(o.NoteCount != other.NoteCount ) diffs["NoteCount"] =  (double)other.NoteCount - o.NoteCount;
            if(o.NotesExtra != other.NotesExtra ) diffs["NotesExtra"] =  (double)other.NotesExtra - o.NotesExtra;
            return diffs;
        }

        /// <summary>
        /// return grading same as
        /// </summary>
        /// <param name="o"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static bool EqualGrade(this IGradedObject o, IGradedObject other)
        {
            return !o.Diff(other).Any();
        }

        internal static ulong GetExtraNotePenaltyPerPoint(this SkillLevel skill)
        {
            // Round(2^(skill × 3/4)), with negative skills treated as 0: skill 0 gives 1 and skill
            // 4 gives 8.
            return (ulong) Math.Round(Math.Pow(2, Math.Max((int) skill, 0) / 4d * 3d));
        }
        public static void ComputeScore(this IGradedObject obj, GradingOptions opts)
        {
            var dim = opts.MeasuredDimensions.Effective();

            // Score is 10000 less the summed shortfalls of the measured dimensions; for example,
            // Accuracy 9000 and Timing 8500 give a shortfall of 2500.
            int computedScore = 0;
            if (dim.Measures(GradedDimensions.Accuracy))
            {
                // Calculate Accuracy
                computedScore += 10000 - obj.Accuracy;
            }

            if (dim.Measures(GradedDimensions.Timing))
            {
                // Calculate Timing
                computedScore += 10000 - obj.Timing;
            }

            // Dynamics count only if they are measured and the skill enables them.
            if (dim.Measures(GradedDimensions.Dynamics) && opts.Skill.AreDynamicsEnabled())
            {
                // Calculate Dynamics
                computedScore += 10000 - obj.Dynamics;
            }
            obj.Score = IZ.Core.Data.Bips.Subtract(10000, (short)computedScore);
        }

        /// <summary>
        /// set timing and return timing errors (1..0 from attack release) respectively.
        /// </summary>
        public static Tuple<double,double?> ComputeTiming(this IGradedObject obj, GradingOptions opts)
        {
            // The sign is dropped, so early and late are penalised alike.
            double attackError = Math.Abs(obj.ComputeTimingError(obj.TimingAttack));
            double? releaseError= opts.Skill.IsTimingReleaseEnabled()
                ? Math.Abs(obj.ComputeTimingError(obj.TimingRelease)) 
                : (double?)null;
            // Both errors add before conversion; for example, attack 0.5 and release 0.25 take the
            // bip value of 0.75 from 10000.
            obj.Timing = IZ.Core.Data.Bips.Subtract(10000,
                IZ.Core.Data.Bips.FromFraction(attackError + (releaseError ?? 0))
            );
            return new Tuple<double,double?>(attackError, releaseError);

        }
        /// <summary>
        /// compute timing attack and release
        /// </summary>
        /// <returns></returns>
        static decimal ComputeTimingAttackRelease(List<decimal> timings)
        {
            // no timings, no timings attack/release
            if (!timings.Any())
                return 0;
            // 1 notes played, timing was there
            if (timings.Count == 1)
                return Math.Max(-0.15m, Math.Min(0.15m, timings.First()));//timings played don't matter as much as pitch 
            // For example, timings 0.1, 0.3 and -0.05 average about 0.117, which is positive, so
            // that average is paired with the largest value capped at 0.15, giving about 0.133.
            decimal smallest = timings.Min();
            decimal largest = timings.Max();
            decimal avg = timings.Average();
            bool isNeg = avg < 0;
            avg = Math.Min(0.15m,Math.Abs(avg));
            avg = (avg + Math.Min(0.15m, Math.Abs(isNeg ? smallest : largest))) / 2;

            return (isNeg?-1:1)* avg;
        }

        static double GetExtraNoteAccuracyPenalty(ulong extraNotePointPenalty, uint numNotes, uint numExtraNotes)
        {
            if (numExtraNotes <= 0)
                return 0;
            // For example, a penalty of 8 with 3 extra notes and 10 notes gives 24 / 50 = 0.48;
            // below 25 notes the divisor stays 50.
            var d = extraNotePointPenalty*numExtraNotes / 
                    (Math.Max(numNotes, 25) * 2d);// damping, so less difference at higher level
            // One extra note at skill 0 among 100 notes gives 0.005, which is raised to 0.025.
            return Math.Max(0.025, d); // minimum damage at 2.5% 


        }
 
        public static void RollupGrade(this IGradedObject obj, GradingOptions opts)
        {
            List<IGradedObject> graded = obj.GradedChildren;
            ulong pointsPerPenalty = opts.Skill.GetExtraNotePenaltyPerPoint();
            
            // With no children the counts become zero, so the scores below come out full and no
            // extra-note penalty applies.
            if (!graded.Any())
            {
                // nothing, rollup the grade on extra notes or nothing
                obj.ZeroGrade();
            }
            else
            {
                // rollup the object
                obj.Points = (ulong) graded.Sum(c => (long) c.Points);
                obj.NotesHit = (uint) graded.Sum(c => (long) c.NotesHit);
                obj.NoteCount  = (uint) graded.Sum(c => (long) c.NoteCount);

                // Objects that keep their own extra notes take the count from them and lose
                // pointsPerPenalty points for each, stopping at 0; for example, 2 extras at skill
                // 4 remove 16 points. Other objects only sum their children's extras.
                if (obj is IHaveExtraNotes ents)
                {
                    obj.NotesExtra = (uint)ents.ExtraNotes.Count;
                    
                    var ppp = pointsPerPenalty * obj.NotesExtra;
                    obj.Points = (ppp >= obj.Points) ? 0 : obj.Points - ppp;
                }
                else
                {
                    obj.NotesExtra = (uint)graded.Sum(c => (long) c.NotesExtra);
                }

                // Children that were not hit still contribute their 0 offsets here.
                obj.TimingAttack = ComputeTimingAttackRelease(graded.Select(c => c.TimingAttack).ToList());
                obj.TimingRelease = ComputeTimingAttackRelease(graded.Select(c => c.TimingRelease).ToList());

            }

            if(obj.NoteCount > 0) 
            {
                // compute accuracy (treat expectedNotes = 0, i.e., extra notes there are accuracy still zero since they played notes)
                obj.Accuracy = (obj.NotesHit / (double)obj.NoteCount).FromFraction();
                obj.ComputeTiming(opts);
                // Re-compute Dynamics
                obj.Dynamics = opts.Skill.AreDynamicsEnabled() ? (short)graded.Average(c => c.Dynamics) : (short)10000;
            }
            else
            {
                // With no countable notes nothing could be missed, so all three scores are full.
                obj.Accuracy = 10000;
                obj.Timing = 10000;
                obj.Dynamics = 10000;
            }
            var extraNoteDamping = GetExtraNoteAccuracyPenalty(pointsPerPenalty,obj.NoteCount, obj.NotesExtra);
            if (obj.NotesExtra > 0)
            {
                var enb = extraNoteDamping.FromFraction();
                // Accuracy drops by the extra-note penalty and stops at 0.
                obj.Accuracy = enb >= obj.Accuracy ? (short)0 : (short)(obj.Accuracy - enb) ;

            }

            // Runs last because Score reads the Accuracy, Timing and Dynamics set above.
            ComputeScore(obj, opts);

        }

    }

}
