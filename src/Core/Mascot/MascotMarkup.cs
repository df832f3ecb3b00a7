/*
 * Gives each presentation a fixed width and height on the contact sheet. Any enum value not listed
 * throws ArgumentOutOfRangeException.
 */
using System;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// The size, in layout units, each presentation takes on the contact sheet.
    /// </summary>
    public static class MascotMarkup
    {
        /// <summary>
        /// Avatar is 128 by 128, a square. FullBody is 200 by 300, an aspect of 2:3.
        /// </summary>
        public static int Width(MascotPresentation presentation) => presentation switch
        {
            MascotPresentation.Avatar => 128,
            MascotPresentation.FullBody => 200,
            _ => throw new ArgumentOutOfRangeException(nameof(presentation), presentation, null),
        };

        /// <summary>
        /// Keep this in step with Width, so each presentation keeps its aspect.
        /// </summary>
        public static int Height(MascotPresentation presentation) => presentation switch
        {
            MascotPresentation.Avatar => 128,
            MascotPresentation.FullBody => 300,
            _ => throw new ArgumentOutOfRangeException(nameof(presentation), presentation, null),
        };
    }
}
