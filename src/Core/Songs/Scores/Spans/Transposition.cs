namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A MusicXML transpose: written notes sound Chromatic semitones and OctaveChange octaves away;
/// Diatonic is the same shift in letter steps, Double that the part is doubled an octave down.
/// </summary>
public class Transposition
{
    public decimal Chromatic { get; }
    public int Diatonic { get; }
    public int OctaveChange { get; }
    public bool Double { get; }

    public Transposition(decimal chromatic, int diatonic, int octaveChange, bool doubled)
    {
        Chromatic = chromatic;
        Diatonic = diatonic;
        OctaveChange = octaveChange;
        Double = doubled;
    }

    /// <summary>
    /// The whole shift in whole semitones; 0 means none.
    /// </summary>
    public long Value => (long) System.Math.Round(Chromatic) + 12L * OctaveChange;

    public override string ToString() => $"<Transpose {Value} />";
}
