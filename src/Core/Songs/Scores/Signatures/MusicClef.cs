/*
 * Packs a clef's sign, line and octave shift into one int and unpacks it again: the sign goes in
 * bits 0–7, the line in bits 8–15, and the shift plus 128 in bits 16–23.
 */
namespace Veldetro.Core.Songs.Scores.Signatures;


public class MusicClef
{
    public int Value { get; }
    public ClefSign Sign { get; }
    public byte Line { get; }
    public sbyte OctaveShift { get; } 
    
    public MusicClef(ClefSign clef, byte? line, sbyte octaveShift)
    {
        this.Sign = clef;
        this.Line = line ?? clef.GetClefLine();
        OctaveShift = octaveShift;
        // Adding 128 keeps the shift unsigned: -1 is stored as 127 and +1 as 129.
        var octaveShiftByte = (byte)(octaveShift + 128);
        Value = ((int)Sign & 255) | ((Line & 255) << 8) | (octaveShiftByte << 16);
    }
    
    public MusicClef(int value)
    {
        Value = value;
        this.Sign = (ClefSign)(value & 255);
        this.Line = (byte)((value >> 8) & 255);
        this.OctaveShift = (sbyte)(((value >> 16) & 255) - 128);
    }
}
