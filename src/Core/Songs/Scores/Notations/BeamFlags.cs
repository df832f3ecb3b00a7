/*
 * Holds the per-beam flags of a note, keyed by beam number from 1 upward. Flags can be packed into
 * and unpacked from a decimal number where each digit is one beam's flag value. SetBeam requires
 * beam numbers to stay contiguous from 1.
 */
namespace Veldetro.Core.Songs.Scores.Notations;

using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Observability;
using IZ.Core.Utils;

public class BeamFlags : ApiObject
{
    /// <summary>
    /// Reads digits from least to most significant, with digit position giving the beam number. For
    /// example, 21 sets beam 1 to (BeamFlag)1 and beam 2 to (BeamFlag)2. Zero digits set nothing
    /// but still advance the beam number.
    /// </summary>
    public BeamFlags(uint? number = null) : base(null)
    {
        if (number == null)
        {
            return;
        }

        var n = number.Value;
        var y = (ushort) 1;

        while (n > 0)
        {
            var value = (int) (n % 10);

            if (value > 0)
            {
                SetBeam((BeamFlag) value, y);
            }

            n = (uint) Math.Floor(n / 10.0);
            y++;
        }
    }

    public ushort NumBeams { get; private set; }
    /// <summary>
    /// True when every beam ends or is a hook. A note with no beams also counts as true.
    /// </summary>
    public bool IsEndOfChain => Flags.Values.All(f => f is BeamFlag.End or BeamFlag.BackwardHook or BeamFlag.ForwardHook);

    public bool HasFlag(params BeamFlag[] flags)
    {
        foreach (var f in flags)
        {
            if (Flags.Values.Contains(f))
            {
                return true;
            }
        }

        return false;
    }

    private Dictionary<ushort, BeamFlag> Flags { get; } = new();
    public List<ushort> BeamNumbers { get; } = new();

    public BeamFlag GetBeam(ushort num) =>
        Flags.GetValueOrDefault(num);

    public bool IsFlag(ushort num)
    {
        var b = GetBeam(num);

        return b == BeamFlag.ForwardHook || b == BeamFlag.BackwardHook;
    }

    /// <summary>
    /// Overwrites an existing beam's flag. Adding a new number throws unless the set remains
    /// exactly 1..N; for example, adding 3 to {1} fails.
    /// </summary>
    public void SetBeam(BeamFlag flag, ushort num = 1)
    {
        if (num < 1)
        {
            throw new ArgumentException("Beams are not zero indexed");
        }

        Flags[num] = flag;

        if (!BeamNumbers.Contains(num))
        {
            BeamNumbers.Add(num);
            BeamNumbers.Sort();
            NumBeams = BeamNumbers.Max();

            if (NumBeams != BeamNumbers.Count())
            {
                throw new ArgumentException($"NumBeams {NumBeams} != {string.Join(", ", BeamNumbers)}");
            }
        }
    }

    /// <summary>
    /// Reverses the constructor by summing flag value × 10^(beam−1). For example, beam 1 = 1 and
    /// beam 2 = 2 give 21. None beams add nothing.
    /// </summary>
    public uint ToNumber()
    {
        uint number = 0;

        foreach (var key in Flags.Keys)
        {
            if (Flags[key] != BeamFlag.None)
            {
                number += (uint) Math.Pow(10, key - 1) * (uint) Flags[key];
            }
        }

        return number;
    }

    public override string ToString() => $"<Beams {string.Join(" ", BeamNumbers.Select(n => $"{n}:{Flags[n]}"))}>";
}
