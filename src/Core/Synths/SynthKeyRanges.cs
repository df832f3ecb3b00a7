using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
    /// <summary>
    /// The keys a sound of each category must play: the range the real instrument covers.
    /// </summary>
    public static class SynthKeyRanges
    {
        /// <summary>The lowest and highest required key, both inclusive, or null when the category
        /// requires none.</summary>
        public static (int, int)? Required(InstrumentCategory category)
        {
            switch (category)
            {
                case InstrumentCategory.Piano: return (21, 108);
                case InstrumentCategory.Organ: return (36, 96);
                case InstrumentCategory.Guitar: return (40, 84);
                case InstrumentCategory.Bass: return (28, 67);
                case InstrumentCategory.Strings: return (36, 96);
                case InstrumentCategory.Brass: return (40, 82);
                case InstrumentCategory.Woodwind: return (50, 96);
                case InstrumentCategory.Reed: return (44, 81);
                default: return null;
            }
        }

        /// <summary>Whether a catalog file plays every key its category requires; a drum kit plays
        /// single notes, not a range.</summary>
        public static bool Admits(InstrumentSynthFile file)
        {
            var band = Required(file.InstrumentCategory);
            if (band == null || file.IsDrumKit) return true;
            return file.KeyMin.HasValue && file.KeyMax.HasValue
                && file.KeyMin.Value <= band.Value.Item1 && band.Value.Item2 <= file.KeyMax.Value;
        }
    }
}
