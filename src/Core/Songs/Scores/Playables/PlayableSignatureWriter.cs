/*
 * Hashes a sequence of longs with FNV-1a into a 32-bit value and can optionally record the inputs
 * as text for inspection.
 */
namespace Veldetro.Core.Songs.Scores.Playables;

using System.Globalization;
using System.Text;

/// <summary>
///     Incrementally accumulates a deterministic 32-bit FNV-1a signature from a sequence of 64-bit integers.
/// </summary>
public struct PlayableSignatureWriter
{
    public const uint OffsetBasis = 2166136261u;
    public const uint Prime = 16777619u;
    /// <summary>
    /// Value reports this instead of 0, so a finished signature is never zero.
    /// </summary>
    public const uint ZeroSubstitute = 1u;

    private uint _hash;
    private StringBuilder? _text;

    /// <summary>
    /// Start from Create; a default-constructed struct begins with a zero hash instead of the
    /// offset basis.
    /// </summary>
    public static PlayableSignatureWriter Create(bool capture = false) =>
        new()
        {
            _hash = OffsetBasis,
            _text = capture ? new StringBuilder() : null
        };

    /// <summary>
    /// Each value is hashed as eight bytes, low byte first, independent of platform byte order.
    /// Captured text joins the values with '|' in invariant culture.
    /// </summary>
    public void Add(long value)
    {
        if (_text is not null)
        {
            if (_text.Length > 0)
            {
                _text.Append('|');
            }

            _text.Append(value.ToString(CultureInfo.InvariantCulture));
        }

        var bits = unchecked((ulong)value);

        for (var i = 0; i < 8; i++)
        {
            _hash = (_hash ^ (byte)(bits >> (i * 8))) * Prime;
        }
    }

    public uint Value => _hash == 0 ? ZeroSubstitute : _hash;

    public string Text => _text?.ToString() ?? string.Empty;
}
