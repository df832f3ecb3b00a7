/*
 * Theme object exposing a read-only note path; the constructor sets nothing.
 */
using IZ.Core.Data;

namespace Veldetro.Core.Engraving
{
    public class EngravingTheme : TransientObject
    {
        public string NotePath { get; }

        public EngravingTheme() : base(null)
        {
        }
    }
}
