namespace Veldetro.Core.Grading.Gradings;

// * A key's place along the keyboard across the view.
public readonly struct KeyLane
{
    public KeyLane(short semitone, float x, float width, bool black)
    {
        Semitone = semitone;
        X = x;
        Width = width;
        Black = black;
    }

    public short Semitone { get; }
    public float X { get; }
    public float Width { get; }
    public bool Black { get; }
}
