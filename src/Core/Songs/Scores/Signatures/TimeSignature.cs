/*
 * A musical time signature held as numerator, denominator and symbol, with helpers that turn it
 * into tick durations for a given divisions value and pack it into a single number. Equality and
 * hashing use only those three fields; Equals, GetHashCode and CopyFrom all ignore
 * InterchangeableSignature.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores.Signatures
{
  public class
    TimeSignature : TransientObject, IEquatable<TimeSignature>
  {
    public static TimeSignature CommonTime = new()
    {
      Numerator = 4,
      Denominator = 4
    };

    public static TimeSignature CutTime = new()
    {
      Numerator = 2,
      Denominator = 2
    };

    [ApiDocs("How long does one beat in this time signature last?")]
    public long GetSingleBeatDuration(long divisions)
    {
      return (long) (4.0 / Denominator * divisions);
    }

    public SongTimeSymbol Symbol { get; set; }
    public TimeSignature InterchangeableSignature { get; set; }

    [InputIgnore]
    [ApiDocs("How long does an entire measure last?")]
    public long GetMeasureBeatDuration(long divisions)
    {
      return GetSingleBeatDuration(divisions) * Numerator;
    }

    /// <summary>
    /// Odd numerators break after one beat and even ones after the full measure: at divisions 480,
    /// 3/4 gives 480 and 4/4 gives 1920.
    /// </summary>
    public long GetMeasureBreakDuration(long divisions)
    {
      if (Numerator % 2 != 0)
        return GetSingleBeatDuration(divisions);
      return GetMeasureBeatDuration(divisions);
    }

    public bool Equals(TimeSignature other)
    {
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return Numerator == other.Numerator
        && Denominator == other.Denominator
        && Symbol == other.Symbol;
    }

    /// <summary>
    /// Null arguments take this signature's own values, and the alternate signature's Symbol stays
    /// at its default.
    /// </summary>
    public void MakeInterchangeable(ushort? numerator, ushort? denominator)
    {
      InterchangeableSignature = new TimeSignature();
      InterchangeableSignature.Numerator = numerator ?? Numerator;
      InterchangeableSignature.Denominator = denominator ?? Denominator;
    }

    /// <summary>
    /// Returns this so calls can be chained, and a null argument leaves the signature unchanged.
    /// </summary>
    public TimeSignature CopyFrom(TimeSignature other)
    {
      if (other == null) 
        return this;
      
      Numerator = other.Numerator;
      Denominator = other.Denominator;
      Symbol = other.Symbol;
      return this;
    }

    /// <summary>
    /// Packs as numerator×1000 + denominator×10 + symbol, so 6/8 becomes 6080 plus the symbol
    /// value. FromNumber and the uint constructor reverse this, which round-trips only while the
    /// symbol fits in one digit and the numerator and denominator each stay below 100.
    /// </summary>
    public uint Numeric => (uint) (Numerator * 1000 + Denominator * 10 + (short) Symbol);

    public static TimeSignature FromNumber(uint num)
    {
      return new TimeSignature
      {
        Numerator = (ushort) Math.Floor((num % 100000) / 1000.0),
        Denominator = (ushort) Math.Floor((num % 1000) / 10.0),
        Symbol = (SongTimeSymbol) (num % 10)
      };
    }

    public ushort Numerator { get; set; } = 4;
    public ushort Denominator { get; set; } = 4;

    public TimeSignature(ushort numerator, ushort denominator)
    {
      Numerator = numerator;
      Denominator = denominator;
      Symbol = SongTimeSymbol.Normal;
    }

    public TimeSignature(uint numeric)
    {
      Numerator = (ushort) Math.Floor((numeric % 100000) / 1000.0);
      Denominator = (ushort) Math.Floor((numeric % 1000) / 10.0);
      Symbol = (SongTimeSymbol) (numeric % 10);
    }

    public TimeSignature()
    {
    }

    public override string ToString()
    {
      return $"{Numerator}|{Denominator}|{(short) Symbol}";
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact same runtime type, so a derived instance never equals a base one here.
      if (obj.GetType() != GetType())
        return false;
      return Equals((TimeSignature) obj);
    }

    public override int GetHashCode()
    {
      return HashCode.Combine(Numerator, Denominator, (int) Symbol);
    }
  }
}
