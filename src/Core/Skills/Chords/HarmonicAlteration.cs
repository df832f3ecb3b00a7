namespace Veldetro.Core.Skills.Chords
{
    /// <summary>
    /// A MusicXML harmony degree: add, subtract or alter the given degree by Alter semitones.
    /// </summary>
    public class HarmonicAlteration
    {
        public int Degree { get; }
        public HarmonicOp Op { get; }
        public int Alter { get; }

        public HarmonicAlteration(int degree, HarmonicOp op, int alter)
        {
            Degree = degree;
            Op = op;
            Alter = alter;
        }

        public override string ToString() => $"{Op} {Degree}{(Alter > 0 ? "#" : Alter < 0 ? "b" : "")}";
    }
}
