// Stand-in for Melanchall.DryWetMidi.Common: the 7-bit and 4-bit MIDI numbers.
using System;

namespace Melanchall.DryWetMidi.Common
{
    public readonly struct SevenBitNumber : IEquatable<SevenBitNumber>
    {
        private readonly byte _value;

        public SevenBitNumber(byte value)
        {
            if (value > 127) throw new ArgumentOutOfRangeException(nameof(value), value, "a 7-bit number is 0..127");
            _value = value;
        }

        public static implicit operator byte(SevenBitNumber n) => n._value;
        public static explicit operator SevenBitNumber(byte b) => new(b);
        public static explicit operator SevenBitNumber(int i) => new(checked((byte)i));
        public bool Equals(SevenBitNumber other) => _value == other._value;
        public override bool Equals(object obj) => obj is SevenBitNumber n && Equals(n);
        public override int GetHashCode() => _value;
        public override string ToString() => _value.ToString();
    }

    public readonly struct FourBitNumber : IEquatable<FourBitNumber>
    {
        private readonly byte _value;

        public FourBitNumber(byte value)
        {
            if (value > 15) throw new ArgumentOutOfRangeException(nameof(value), value, "a 4-bit number is 0..15");
            _value = value;
        }

        public static implicit operator byte(FourBitNumber n) => n._value;
        public static explicit operator FourBitNumber(byte b) => new(b);
        public bool Equals(FourBitNumber other) => _value == other._value;
        public override bool Equals(object obj) => obj is FourBitNumber n && Equals(n);
        public override int GetHashCode() => _value;
        public override string ToString() => _value.ToString();
    }
}
