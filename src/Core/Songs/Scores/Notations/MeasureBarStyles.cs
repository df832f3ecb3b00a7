using Veldetro.Core.Engraving.Engravings;

namespace Veldetro.Core.Songs.Scores.Notations
{
    /// <summary>
    /// Three 16-bit bar styles packed into one ulong: right in bits 0-15, middle in 16-31, left in
    /// 32-47. Bits above 47 are kept in Value but ignored by the getters.
    /// </summary>
    public class MeasureBarStyles
    {
        private const int ShiftMiddle = 16;
        private const int ShiftLeft = 32;
        private const ulong Mask16 = 0b_1111_1111_1111_1111;

        public MeasureBarStyle Left { get; }
        public MeasureBarStyle Middle { get; }
        public MeasureBarStyle Right { get; }

        public ulong Value { get; }

        public MeasureBarStyles(MeasureBarStyle left, MeasureBarStyle middle, MeasureBarStyle right)
        {
            Left = left;
            Middle = middle;
            Right = right;
            // Each style is cast to ushort before widening so only its low 16 bits enter its slot;
            // e.g. left=1, middle=2, right=3 gives 0x0001_0002_0003.
            Value = ((ushort)right) | (((ulong)(ushort)middle) << ShiftMiddle) | (((ulong)(ushort)left) << ShiftLeft);
        }

        public MeasureBarStyles(ulong value)
        {
            Value = value;
            Right = (MeasureBarStyle) (value & Mask16);
            Middle = (MeasureBarStyle) ((value >> ShiftMiddle) & Mask16);
            Left = (MeasureBarStyle) ((value >> ShiftLeft) & Mask16);
        }
    }

    public static class MeasureBarStyleExtensions
    {
        // Here's the official criterion we will use:
        //    Therefore, double barlines that are not explicitly designated as either light-light,
        //    light-heavy, or heavy-light must be assumed to be "processional double barlines," that is,
        //    double barlines that occur at the end of a section, a phrase, or in other places
        //    where there should be marked subdivisions but not necessarily a large-scale interruption of the flow.
        public static bool IsSegmentBreak(this MeasureBarStyle s)
        {
            // Any heavy stroke or a repeat counts as a section break; light-light double bars do
            // not, per the criterion above.
            return s.HasFlag(MeasureBarStyle.Heavy) ||
                   s.HasFlag(MeasureBarStyle.HeavySecond) ||
                   s.HasFlag(MeasureBarStyle.Repeat);
        }

        /// <summary>
        /// Heavy wins over all light variants; dashed, dotted, short and tick lines are all drawn
        /// with the light measure style. Null means no left line.
        /// </summary>
        public static EngravingStyle? GetLeftLineStyle(this MeasureBarStyle s)
        {
            return s.HasFlag(MeasureBarStyle.Heavy)
                ? EngravingStyle.MeasureHeavy
                : s.HasFlag(MeasureBarStyle.Light)
                  || s.HasFlag(MeasureBarStyle.Dashed)
                  || s.HasFlag(MeasureBarStyle.Dotted)
                  || s.HasFlag(MeasureBarStyle.Short)
                  || s.HasFlag(MeasureBarStyle.Tick)
                    ? EngravingStyle.MeasureLight
                    : (EngravingStyle?) null;
        }

        /// <summary>
        /// The second line of a double bar: heavy wins over light, null when neither flag is set.
        /// </summary>
        public static EngravingStyle? GetRightLineStyle(this MeasureBarStyle s)
        {
            return s.HasFlag(MeasureBarStyle.HeavySecond)
                ? EngravingStyle.MeasureHeavy
                : s.HasFlag(MeasureBarStyle.LightSecond)
                    ? EngravingStyle.MeasureLight
                    : (EngravingStyle?) null;
        }
    }
}
