/*
 * Supplies two-octave scale fingerings for each hand and looks up the finger for a given note.
 * ForScale takes 15-finger ascending tables from GetAscendingFingers for major and minor roots.
 * ToFingerPatternParams cuts each table into a root finger, seven pattern fingers and a final
 * finger, and ForScale wraps these in one FingerPattern per hand. ForScaleOld builds the same
 * three values from default patterns that are overridden per root. ForNote maps a note to its
 * position in the scale, accounting for direction and turning points, and asks both patterns for a
 * finger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Skills.Techniques;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Scales
{
    /// <summary>
    /// Instances come only from ForScale or ForScaleOld, since the constructor is private; equality
    /// and hashing use the scale and both hand patterns.
    /// </summary>
    public class ScaleFingering : IFingeringPattern
    {
        public Scale Scale { get; }
        public FingerPattern RightHand { get; }
        public FingerPattern LeftHand { get; }

        /// <summary>
        /// Takes the left hand before the right, and the factory methods below pass their arguments
        /// in that order.
        /// </summary>
        private ScaleFingering(Scale scale, FingerPattern left, FingerPattern right)
        {
            Scale = scale;
            LeftHand = left;
            RightHand = right;
        }

        public override string ToString()
        {
            // A null hand contributes an empty string, so a fingering with only a right pattern
            // prints as an underscore followed by that pattern.
            string left = LeftHand?.ToString() + "_" + RightHand?.ToString();
            return left;
        }

        public Tuple<int?, int?> ForNote(IFingerableNote note)
        {
            var index = 0;
            // A note is treated as moving downward when it is the top turning point: the last note
            // going up or the first note going down.
            var isDescending = !note.IsDescending && note.IsFinalNote || note.IsDescending && note.IsFirstNote;
            // isLow marks the bottom turning point: the first note going up or the last note going
            // down. Such a note keeps index 0.
            var isLow = !note.IsDescending && note.IsFirstNote || note.IsDescending && note.IsFinalNote;
            // For a pivot note the direction is reversed, and it counts as low only while
            // descending; this overrides both flags above.
            if (Fingering.IsPivotNote(note))
            {
                isDescending = !note.IsDescending;
                isLow = note.IsDescending;
            }

            if (!isLow)
            {
                var notename = NoteProperNames.ToNoteName(note.Note);

                // FindIndex gives -1 when the note's name is not in the scale, which yields null
                // for both fingers below. A tonic found away from the low end is moved to index 7,
                // the octave above the root.
                index = Scale.NoteNames.FindIndex(n => n == notename);
                if (index == 0) index = 7;
            }
            // Both hands use the same index and direction; the tuple holds the left finger, then
            // the right.
            int? leftFinger = index >= 0 ? LeftHand.ForIndex((uint)index, isDescending) : (int?)null;
            int? rightFinger = index >= 0 ? RightHand.ForIndex((uint)index, isDescending) : (int?)null;

            return new Tuple<int?, int?>(leftFinger, rightFinger);
        }

        public static ScaleFingering ForScale(Scale scale)
        {
            // Other modes get null here rather than an exception.
            if (scale.Mode != SongKeyMode.Major && scale.Mode != SongKeyMode.Minor)
                return null;

            // Despite the variable names, the left-hand pattern is built from the isRightHand
            // false table and the right-hand pattern from the true table, matching the
            // constructor's left-then-right order.
            var rHAsc = GetAscendingFingers(scale, false);
            var lHAsc = GetAscendingFingers(scale, true);

            var (leftRoot, leftFirst7, leftLast) = ToFingerPatternParams(rHAsc);
            var (rightRoot, rightFirst7, rightLast) = ToFingerPatternParams(lHAsc);

            return new ScaleFingering(scale, new FingerPattern(scale, leftRoot, pattern: leftFirst7.ToList(), finish: leftLast),
                new FingerPattern(scale, rightRoot, pattern: rightFirst7.ToList(), finish: rightLast));
        }

        /// <summary>
        /// Takes a two-octave ascending list. For the C major right hand
        /// [1,2,3,1,2,3,4,1,2,3,1,2,3,4,5], it returns root 1, pattern [2,3,1,2,3,4,1] and last
        /// finger 5. Entries 8 to 13 are dropped, so FingerPattern receives only the first octave's
        /// pattern.
        /// </summary>
        static (int leftRoot, int[] first7, int lastFinger) ToFingerPatternParams(int[] asc15)
        {
            if (asc15.Length != 15)
                throw new ArgumentException("Ascending fingering must have exactly 15 notes.");

            int leftRoot = asc15[0]; // finger on the root (index 0)
            int lastFinger = asc15[14]; // finger on the final arrival tone

            // Exactly 7 notes between root and the arrival:
            // indices 1..7 inclusive
            var first7 = asc15.Skip(1).Take(7).ToArray();

            return (leftRoot, first7, lastFinger);
        }

        /// <summary>
        /// Returns fifteen fingers, one per note from the root up two octaves, chosen by mode and
        /// root; an unlisted root throws ArgumentException. isRightHand false selects the left-hand
        /// table.
        /// </summary>
        public static int[] GetAscendingFingers(Scale scale, bool isRightHand)
        {
            if (scale.Mode == SongKeyMode.Major)
            {
                if (isRightHand)
                {
                    // Enharmonic roots share one entry through or patterns. Roots such as GSharp
                    // or DSharp have no major entry and throw.
                    return scale.Root switch
                    {
                        NoteProperName.C => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.G => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.D => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.A => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.E => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.CFlat or NoteProperName.B =>
                            new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.F => new[] { 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 4 },
                        NoteProperName.BFlat => new[] { 2, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4 },
                        NoteProperName.EFlat => new[] { 2, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3 },
                        NoteProperName.AFlat => new[] { 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3 },
                        NoteProperName.CSharp or NoteProperName.DFlat => new[] { 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2 },
                        NoteProperName.FSharp or NoteProperName.GFlat =>
                            new[] { 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2 },
                        _ => throw new ArgumentException($"No RH major fingering for root {scale.Root}")
                    };
                }

                return scale.Root switch
                {
                    NoteProperName.C => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.G => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.D => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.A => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.E => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.CFlat or NoteProperName.B =>
                        new[] { 4, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1 },
                    NoteProperName.F => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.BFlat => new[] { 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 2 },
                    NoteProperName.EFlat => new[] { 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3 },
                    NoteProperName.AFlat => new[] { 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 2 },
                    NoteProperName.CSharp or NoteProperName.DFlat => new[] { 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 2 },
                    NoteProperName.FSharp or NoteProperName.GFlat => new[] { 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 2 },
                    _ => throw new ArgumentException($"No LH major fingering for root {scale.Root}")
                };
            }

            {
                // Every mode other than Major reaches this block and uses the minor tables.
                // ForScale admits only Minor here, but direct callers of this public method are
                // not limited.
                if (isRightHand)
                {
                    return scale.Root switch
                    {
                        NoteProperName.A => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.E => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.B => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.FSharp or NoteProperName.GFlat => new[] { 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3 },
                        NoteProperName.CSharp => new[] { 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3 },
                        NoteProperName.GSharp or NoteProperName.AFlat => new[] { 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3 },
                        NoteProperName.DSharp or NoteProperName.EFlat => new[] { 2, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3 },
                        NoteProperName.ASharp or NoteProperName.BFlat => new[] { 2, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4 },
                        NoteProperName.F => new[] { 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 4 },
                        NoteProperName.C => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.G => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        NoteProperName.D => new[] { 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 1, 2, 3, 4, 5 },
                        _ => throw new ArgumentException($"No RH minor fingering for root {scale.Root}")
                    };
                }

                // In the minor tables CSharp has no DFlat alias, so a DFlat minor root throws.
                return scale.Root switch
                {
                    NoteProperName.A => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.E => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.B => new[] { 4, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1 },
                    NoteProperName.FSharp or NoteProperName.GFlat => new[] { 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 2 },
                    NoteProperName.CSharp => new[] { 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 2 },
                    NoteProperName.GSharp or NoteProperName.AFlat => new[] { 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3 },
                    NoteProperName.DSharp or NoteProperName.EFlat => new[] { 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2 },
                    NoteProperName.ASharp or NoteProperName.BFlat => new[] { 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2 },
                    NoteProperName.F => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.C => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.G => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    NoteProperName.D => new[] { 5, 4, 3, 2, 1, 3, 2, 1, 4, 3, 2, 1, 3, 2, 1 },
                    _ => throw new ArgumentException($"No LH minor fingering for root {scale.Root}")
                };
            }
        }

        /// <summary>
        /// Starts from one default per hand: left 5, then 4,3,2,1,3,2,1, ending on 1; right 1, then
        /// 2,3,1,2,3,4,1, ending on 5. A hand's three values are replaced only for the roots
        /// listed. Left and right are chosen in separate chains, so a root can change one hand and
        /// keep the other's default. Modes other than Major and Minor throw.
        /// </summary>
        public static ScaleFingering ForScaleOld(Scale scale)
        {
            var leftRoot = 5;
            var first7L = new List<int> { 4, 3, 2, 1, 3, 2, 1 };
            var lastFingerL = 1;
            var rightRoot = 1;
            var first7R = new List<int> { 2, 3, 1, 2, 3, 4, 1 };
            var lastFingerR = 5;
            if (scale.Mode == SongKeyMode.Major)
            {
                if (scale.Root == NoteProperName.DFlat  || scale.Root == NoteProperName.CSharp ||
                    scale.Root == NoteProperName.EFlat || scale.Root == NoteProperName.AFlat ||
                    scale.Root == NoteProperName.BFlat)
                {
                    leftRoot = 3;
                    first7L = new List<int> { 2, 1, 4, 3, 2, 1, 3 };
                    // EFlat major ends the left hand on 2; the other roots in this group end on 3.
                    lastFingerL = scale.Root == NoteProperName.EFlat ? 2 : 3;
                }
                else if (scale.Root == NoteProperName.GFlat || scale.Root == NoteProperName.FSharp)
                {
                    leftRoot = 4;
                    first7L = new List<int> { 3, 2, 1, 3, 2, 1, 4 };
                    lastFingerL = 2;
                }
                else if (scale.Root == NoteProperName.CFlat ||  scale.Root == NoteProperName.B)
                {
                    leftRoot = 4;
                    first7L = new List<int> { 3, 2, 1, 4, 3, 2, 1 };
                    lastFingerL = 1;
                }
                else if (scale.Root == NoteProperName.F)
                {
                    leftRoot = 5;
                    first7L = new List<int> { 3, 2, 1, 4, 3, 2, 1 };
                    lastFingerL = 1;
                }

                // The right-hand choice is independent of the left-hand chain above.
                if (scale.Root == NoteProperName.DFlat || scale.Root == NoteProperName.CSharp)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 3, 1, 2, 3, 4, 1, 2 };
                    lastFingerR = 2;
                }
                else if (scale.Root == NoteProperName.EFlat)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 1, 2, 3, 4, 1, 2, 3 };
                    lastFingerR = 3;
                }
                else if (scale.Root == NoteProperName.GFlat || scale.Root == NoteProperName.FSharp)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 3, 4, 1, 2, 3, 4, 1 };
                    lastFingerR = 1;
                }
                else if (scale.Root == NoteProperName.AFlat)
                {
                    rightRoot = 3;
                    first7R = new List<int> { 4, 1, 2, 3, 1, 2, 3 };
                    lastFingerR = 3;
                }
                else     if (scale.Root == NoteProperName.BFlat)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 1, 2, 3, 1, 2, 3, 4 };
                    lastFingerR = 4;
                }
                else if (scale.Root == NoteProperName.F)
                {
                    rightRoot = 1;
                    first7R = new List<int> { 2, 3, 4, 1, 2, 3, 4 };
                    lastFingerR = 4;
                }
            }
            else if (scale.Mode == SongKeyMode.Minor)
            {
                // Minor roots not listed in either chain, such as A or E, keep both defaults.
                if (scale.Root == NoteProperName.B)
                {
                    leftRoot = 4;
                    first7L = new List<int> { 3, 2, 1, 4, 3, 2, 1 };
                    lastFingerL = 1;
                }
                else if (scale.Root == NoteProperName.FSharp)
                {
                    leftRoot = 4;
                    first7L = new List<int> { 3, 2, 1, 3, 2, 1, 4 };
                    lastFingerL = 2;
                }
                else if (scale.Root == NoteProperName.C)
                {
                    leftRoot = 3;
                    first7L = new List<int> { 2, 1, 4, 3, 2, 1, 3 };
                    lastFingerL = 3;
                }

                if (scale.Root == NoteProperName.FSharp ||
                    scale.Root == NoteProperName.CSharp ||
                    scale.Root == NoteProperName.GSharp ||
                    scale.Root == NoteProperName.AFlat)
                {
                    rightRoot = 3;
                    first7R = new List<int> { 4, 1, 2, 3, 1, 2, 3 };
                    lastFingerR = 3;
                }
                else if (scale.Root == NoteProperName.DSharp ||
                         scale.Root == NoteProperName.EFlat)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 1, 2, 3, 4, 1, 2, 3 };
                    lastFingerR = 3;
                }
                else if (scale.Root == NoteProperName.ASharp || scale.Root == NoteProperName.BFlat)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 1, 2, 3, 1, 2, 3, 4 };
                    lastFingerR = 4;
                }
                else if (scale.Root == NoteProperName.F)
                {
                    rightRoot = 1;
                    first7R = new List<int> { 2, 3, 4, 1, 2, 3, 4 };
                    lastFingerR = 4;
                }
                else if (scale.Root == NoteProperName.G)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 3, 4, 1, 2, 3, 1, 2 };
                    lastFingerR = 2;
                }
                else if (scale.Root == NoteProperName.D)
                {
                    rightRoot = 2;
                    first7R = new List<int> { 3, 1, 2, 3, 4, 1, 2 };
                    lastFingerR = 2;
                }
            }
            else
                throw new ArgumentException($"No fingering for mode {scale.Mode}");

            return new ScaleFingering(scale, new FingerPattern(scale, leftRoot, pattern: first7L, finish: lastFingerL),
                new FingerPattern(scale, rightRoot, pattern: first7R, finish: lastFingerR));
        }

        /// <summary>
        /// All three must match: the scale and both hands.
        /// </summary>
        public bool Equals(ScaleFingering other)
        {
            return Scale.Equals(other.Scale) && RightHand.Equals(other.RightHand) && LeftHand.Equals(other.LeftHand);
        }

        public bool Equals(IFingeringPattern other)
        {
            // Any other IFingeringPattern implementation is unequal.
            return other is ScaleFingering scaleFingering && Equals(scaleFingering);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so an instance of a subclass never equals a plain
            // ScaleFingering.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ScaleFingering)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same three members that Equals compares, so equal fingerings hash alike.
            return HashCode.Combine(Scale, RightHand, LeftHand);
        }
    }
}
