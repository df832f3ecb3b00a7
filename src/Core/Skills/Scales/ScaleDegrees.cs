/*
 * Converts between sets of scale degrees and numeric forms. ScaleDegree is a flag set whose Tonic
 * is zero, so the tonic is implied in every value. ToDegreeNumbers turns a set into 0-based degree
 * indexes. FromWholeSteps and FromDegreeIntervals build sets from step counts wrapped into one
 * octave of seven degrees. ToMusicInterval reads the gaps between the set's degrees from a mode's
 * semitone pattern to build a MusicInterval, which GetIntervalName then names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Skills.Scales
{
    /// <summary>
    /// Tonic is 0, so HasFlag(Tonic) is true for every value and no set can leave the tonic out;
    /// each other degree is one bit.
    /// </summary>
    [Flags]
    public enum ScaleDegree
    {
        Tonic = 0, //I
        Supertonic = 1, //II
        Mediant = 2, //III
        Subdominant = 4, //IV
        Dominant = 8, //V
        Submediant = 16, //VI
        LeadingTone = 32, //VII
    }

    /// <summary>
    /// Same bit layout as ScaleDegree, with each member tagged by its 1-based DisplayName.
    /// </summary>
    [Flags]
    public enum ScaleDegree2
    {
        [DisplayName("1")]Tonic = 0, //I
        [DisplayName("2")]Supertonic = 1, //II
        [DisplayName("3")]Mediant = 2, //III
        [DisplayName("4")]Subdominant = 4, //IV
        [DisplayName("5")]Dominant = 8, //V
        [DisplayName("6")]Submediant = 16, //VI
        [DisplayName("7")]LeadingTone = 32, //VII
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum)]
    internal sealed class DisplayNameAttribute : Attribute
    {
        public string Name { get; }
        public DisplayNameAttribute(string name)
        {
            Name = name;
        }
    }

    public static class ScaleDegrees
    {
        public const ScaleDegree Major3 = ScaleDegree.Mediant | ScaleDegree.Dominant;
        public const ScaleDegree Sevenths = ScaleDegree.Mediant | ScaleDegree.Dominant | ScaleDegree.LeadingTone;
        public const ScaleDegree Major7Triad = ScaleDegree.Mediant | ScaleDegree.LeadingTone;

        /// <summary>
        /// Count of non-tonic bits that ToDegreeNumbers checks, bits 0 through 5.
        /// </summary>
        private static readonly int NumDegrees = 6;

        /// <summary>
        /// Always starts with 0 for the tonic, then adds i+1 for each set bit i; for example Major3
        /// (Mediant|Dominant = 10) gives [0, 2, 4].
        /// </summary>
        public static List<int> ToDegreeNumbers(this ScaleDegree degree)
        {
            var numbers = new List<int>() { 0 };

            for (int i = 0; i < NumDegrees; i++)
            {
                if(degree.HasFlag((ScaleDegree)(1<<i)))
                    numbers.Add(i+1);
            }

            return numbers;
        }

        /// <summary>
        /// Matches only single members; a combined set such as Major3 matches none of them and
        /// returns 0, the same as Tonic.
        /// </summary>
        public static int ToDegreeNumber(this ScaleDegree degree)
        {
            if (degree == ScaleDegree.Tonic) return 0;
            if(degree == ScaleDegree.Supertonic) return 1;
            if(degree == ScaleDegree.Mediant) return 2;
            if(degree == ScaleDegree.Subdominant) return 3;
            if(degree == ScaleDegree.Dominant) return 4;
            if(degree == ScaleDegree.Submediant) return 5;
            if(degree == ScaleDegree.LeadingTone) return 6;
            return 0;
        }

        public static string ToRomanNumeral(this ScaleDegree degree)
        {
            // ToDegreeNumber yields 0 to 6, so i is 1 to 7.
            var i = degree.ToDegreeNumber() + 1;
            if (i == 1) return "I";
            if(i == 2) return "II";
            if(i == 3) return "III";
            if(i == 4) return "IV";
            if(i == 5) return "V";
            if(i == 6) return "VI";
            if(i == 7) return "VII";

            throw new ArgumentException($"{i} not roman numeral");
        }

        /// <summary>
        /// Running total: each element plus all elements before it, so [2, 2, 1] becomes [2, 4, 5].
        /// </summary>
        public static int[] FromIncrements(params int[] steps)
        {
            return steps.Select((s,i) => s + steps.Take(i).Sum()).ToArray();
        }

        public static int[] Normalize(bool incremental, params int[] steps)
        {
            // Sums are taken over the raw inputs, then wrapped into 0 to 6; incremental [3, 3, 3]
            // gives 3, 6, 9 and then [3, 6, 2], and -1 becomes 6.
            return steps.Select((s,i) =>
            {
                if (incremental && i > 0)
                {
                    s += (steps.Take(i)).Sum();
                }

                while(s < 0)
                {
                    s += 7;
                }

                while(s >= 7)
                {
                    s -= 7;
                }

                return s;
            }).ToArray();
        }

        public static ScaleDegree FromWholeSteps(int steps)
        {
            while(steps < 0)
            {
                steps += 7;
            }

            while(steps >= 7)
            {
                steps -= 7;
            }
            // After wrapping, step n maps to bit n-1, so 4 gives Dominant (8), and 9 wraps to 2,
            // giving Mediant.
            if(steps == 0) return ScaleDegree.Tonic;
            int shift = steps - 1;
            return (ScaleDegree)(1 << shift);
        }

        /// <summary>
        /// Zero steps are skipped. Because HasFlag(Tonic) is always true, a total that wraps to 0
        /// also throws. Incremental [2, 2] adds Mediant and then Dominant, giving Major3.
        /// </summary>
        public static ScaleDegree FromDegreeIntervals(bool incremental, params int[] wholeSteps)
        {
            var d = ScaleDegree.Tonic;
            var t = 0;
            foreach (var step in wholeSteps)
            {
                if (step == 0)
                    continue;
                if (incremental)
                    t += step;
                else
                    t = step;


                var b = FromWholeSteps(t);
                if (d.HasFlag(b))
                {
                    throw new ArgumentException($"Semitone {t} is repeated among {string.Join(", ",wholeSteps)}");
                }
                d = d | b;
            }

            return d;
        }

        public static MusicInterval ToMusicInterval(this ScaleDegree degree, SongKeyMode mode = SongKeyMode.Major)
        {
            return degree.ToMusicInterval(ScaleIntervals.Get(mode).ToSemitonePattern().ToArray());
        }

        /// <summary>
        /// semitones is indexed by degree number 0 to 6. The list starts with 0 and then holds each
        /// gap from the previous included degree, so with a pattern of 0,2,4,5,7,9,11, Major3 gives
        /// [0, 4, 3].
        /// </summary>
        private static MusicInterval ToMusicInterval(this ScaleDegree degreeSet, params short[] semitones)
        {
            var intervals = new List<ushort>() { 0 };

            var numbers = degreeSet
                .ToDegreeNumbers()
                .Skip(1) // remove tonic
                .ToArray();

            var prev = semitones.First();

            foreach (var degreeNumber in numbers)
            {
                var semitone = semitones[degreeNumber];
                intervals.Add((ushort)(semitone - prev));
                prev = semitone;
            }

            return MusicIntervals.FromSemitoneIntervals(intervals.ToArray());
        }


        /// <summary>
        /// Uses the Major pattern, the default mode.
        /// </summary>
        public static string GetIntervalName(this ScaleDegree degree)
        {
            return degree.ToMusicInterval().GetIntervalName();
        }
    }

}
