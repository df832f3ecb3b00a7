namespace Strings.IZ.WebExchange.IZWeb
{
    /// <summary>
    /// Text of the web pages, named by key.
    /// </summary>
    public static class Pages
    {
        public const string userTab = "User";

        public const string instrumentsTab = "Instruments";

        public const string speakersTab = "Speakers";

        public const string voiceTab = "Voice";

        public const string videoTab = "Video";
    }
}
