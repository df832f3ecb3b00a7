/*
 * Encodes a note duration as one int, with dots in the two low digits, the beat fragment in the
 * next two and a further number above them, and decodes such an int back.
 */
using System;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Songs.Scores
{
    public class NoteLength
    {
        public int Value { get; }
        public BeatFragment BeatFragment { get; }
        public byte DotCount { get; }
        public ushort Number { get; }

        public NoteLength(BeatFragment fragment, byte dots, ushort hiBit = 0)
        {
            BeatFragment = fragment;
            DotCount = dots;
            // Dots are capped at 99 only within Value, so they stay in two digits; DotCount keeps
            // the count as given.
            if (dots >= 100)
            {
                dots = 99;
            }
            Number = hiBit;
            Value = dots + (int)fragment * 100 + hiBit * 10000;
        }

        public NoteLength(int value)
        {
            Value = value;
            int absValue = Math.Abs(value);

            DotCount = (byte)(absValue % 100);
            absValue = (absValue - DotCount) / 100;

            var nextByte = absValue % 100;
            // The fields are read from the absolute value, and a negative Value makes the fragment
            // negative.
            BeatFragment = (BeatFragment)(nextByte * (value < 0 ? -1 : 1));
            Number = (ushort)((absValue - nextByte) / 100);
        }
    }
}
