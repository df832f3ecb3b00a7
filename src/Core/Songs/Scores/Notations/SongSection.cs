/*
 * Names song sections; Unknown is zero, so an unset value reads as Unknown, and the rest count up
 * from one.
 */
namespace Veldetro.Core.Songs.Scores.Notations
{
    public enum SongSection
    {
        Unknown = 0,
        Intro,
        Verse,
        PreChorus,
        Chorus,
        PostChorus,
        Bridge,
        MiddleSection,
        Solo,
        Melody,
        ThemeRepeat,
        ThemeReturn,
        Outro
    }
}
