namespace Veldetro.Core.Songs {
    /// <summary>
    /// A list of music-related symbols, as taken from Wikipedia.
    /// I.E. sheet music
    /// </summary>
    public static class Unicode {
        /// <summary>
        /// Characters outside the Basic Multilingual Plane, such as the note and the double
        /// accidentals, take two UTF-16 chars, so Length is 2 for them.
        /// </summary>
        public static readonly string MusicNote = "𝅘𝅥𝅮";
        public static readonly string AccidentalFlat = "♭";
        public static readonly string AccidentalNatural = "♮";
        public static readonly string AccidentalSharp = "♯";
        public static readonly string AccidentalDoubleSlashFlat = "𝄫";
        public static readonly string AccidentalDoubleSharp = "𝄪";
    }
}
