using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Scales;

namespace Veldetro.Core.Skills.Techniques;
//
// *****************************************************************************
/// <summary>
/// @brief A pattern of fingers for a keyboard instrument.
/// </summary>
// *****************************************************************************
//
/// <summary>
/// @brief Describes the general pattern of a fingering for an octave
/// </summary>
/// <param name="Start">Finger used for the first note</param>
/// <param name="Pattern">Describes the finger pattern after the beginning</param>
/// <param name="Finish">Finger used for the final note</param>
public class FingerPattern : IEquatable<FingerPattern>
{
    public int Start { get; }
    public List<int> Pattern { get; }
    public int Finish { get; }
    public Scale Scale { get; }

    /// <summary>
    /// isFinal wins over the index, and index 0 gives Start. Later indexes cycle through Pattern
    /// from index 1. Example: Start 1, Pattern [2,3], Finish 5 gives 2, 3, 2 for indexes 1 to 3.
    /// Pattern must be non-empty for any index above 0.
    /// </summary>
    public int ForIndex(uint noteIdx, bool isFinal = false)
    {
        if (isFinal)
        {
            return Finish;
        }

        if (noteIdx == 0)
        {
            return Start;
        }

        noteIdx -= 1;

        return Pattern[(int) (noteIdx % Pattern.Count)];

    }

    public FingerPattern(Scale scale, int start, List<int> pattern, int finish)
    {
        Start = start;
        Pattern = pattern;
        Finish = finish;
        Scale = scale;
    }


    /// <summary>
    /// Scale takes no part in equality or the hash code.
    /// </summary>
    public bool Equals(FingerPattern? other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;

        return Start == other.Start && Pattern.SequenceEqual(other.Pattern) && Finish == other.Finish;
    }
    public override bool Equals(object? obj)
    {
        if (obj is null)
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        if (obj.GetType() != GetType())
            return false;
        return Equals((FingerPattern)obj);
    }

    public override int GetHashCode() => HashCode.Combine(Start, string.Join(",", Pattern), Finish);
    
    /// <summary>
    /// Fingers are concatenated without separators, e.g. 1, [2,3], 5 gives "1235".
    /// </summary>
    public override string ToString() => Start + string.Join("", Pattern) + Finish;
}
