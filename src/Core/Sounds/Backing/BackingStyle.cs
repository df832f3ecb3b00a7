using Veldetro.Core.Sounds.Patterns;

namespace Veldetro.Core.Sounds.Backing
{
    /// <summary>
    /// A band groove: a bass pattern, a drum pattern and the genres it suits. It swings when
    /// either pattern does.
    /// </summary>
    public class BackingStyle
    {
        public string Id { get; }
        public string Name { get; }
        public MusicGenre Genres { get; }
        public BassPattern Bass { get; }
        public DrumPattern Drums { get; }
        public bool Swing => Bass.IsSwung || Drums.IsSwung;

        public BackingStyle(string id, string name, MusicGenre genres, BassPattern bass, DrumPattern drums)
        {
            Id = id;
            Name = name;
            Genres = genres;
            Bass = bass;
            Drums = drums;
        }

        public override string ToString() => $"<BackingStyle {Id} />";
    }
}
