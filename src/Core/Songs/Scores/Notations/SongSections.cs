/*
 * Turns a SongSection into a heading. The five sections listed use a fixed spelling such as
 * "Pre-Chorus"; every other section uses its enum name split into title words. Melody is the
 * default section.
 */
using System.Collections.Generic;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Scores.Notations
{
    public static class SongSections
    {
        private static Dictionary<SongSection, string> _sectionNames = new Dictionary<SongSection, string>
        {
            [SongSection.PreChorus] = "Pre-Chorus",
            [SongSection.PostChorus] = "Post-Chorus",
            [SongSection.MiddleSection] = "Middle Section",
            [SongSection.ThemeRepeat] = "Theme (Repeat)",
            [SongSection.ThemeReturn] = "Theme (Return)",
        };

        public const SongSection Default = SongSection.Melody;

        public static string ToHeading(this SongSection section)
        {
            return _sectionNames.GetValueOrDefault(section, section.ToTitleWords());
        }
    }
}
