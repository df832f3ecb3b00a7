/*
 * A fixed palette of colour pairs, each a medium fill with a darker line shade, plus one lone
 * colour with no dark shade.
 */
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Themes.Colors;

namespace Veldetro.Core.Themes
{
    public static class TuneColors
    {
        public static readonly TuneColorSet Primary = new(new ZColor(66, 133, 244), new ZColor(25, 84, 180));

        public static readonly TuneColorSet Secondary = new(new ZColor(255, 167, 38), new ZColor(196, 110, 0));

        public static readonly TuneColorSet Gray = new(new ZColor(158, 158, 158), new ZColor(66, 66, 66));

        /// <summary>
        /// TimingExact, TimingEarly and TimingLate form one group, each pairing a fill with a
        /// darker line like the sets above.
        /// </summary>
        public static readonly TuneColorSet TimingExact = new(new ZColor(102, 187, 106), new ZColor(46, 125, 50));

        public static readonly TuneColorSet TimingEarly = new(new ZColor(79, 195, 247), new ZColor(2, 119, 189));

        public static readonly TuneColorSet TimingLate = new(new ZColor(255, 183, 77), new ZColor(230, 81, 0));

        /// <summary>
        /// Miss is a single ZColor, not a TuneColorSet, so it has no Dark shade to draw over it.
        /// </summary>
        public static readonly ZColor Miss = new(211, 47, 47);
    }
}
