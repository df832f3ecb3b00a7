using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Sounds.Patterns;

namespace Veldetro.Core.Songs.Seeds.Exercises
{
    /// <summary>
    /// One improvisation backing: the song it is filed under, its score's title and subtitle, the
    /// progression in a major key, the bass pattern, tempo and feel, and its description.
    /// </summary>
    public class ImprovExercise
    {
        public string SongTitle { get; }
        public string Title { get; }
        public string Subtitle { get; }
        public SongProgression Progression { get; }
        public NoteProperName Key { get; }
        public BassPattern Pattern { get; }
        public double Bpm { get; }
        public bool Swing { get; }
        public string About { get; }

        public ImprovExercise(string songTitle, string title, string subtitle, SongProgression progression, NoteProperName key,
            BassPattern pattern, double bpm, bool swing, string about)
        {
            SongTitle = songTitle;
            Title = title;
            Subtitle = subtitle;
            Progression = progression;
            Key = key;
            Pattern = pattern;
            Bpm = bpm;
            Swing = swing;
            About = about;
        }

        public override string ToString() => $"<ImprovExercise {Title} {Subtitle} />";
    }
}
