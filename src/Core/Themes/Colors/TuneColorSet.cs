using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Themes.Colors
{
    /// <summary>
    /// Two shades of one palette colour: the medium fill and the dark line drawn over it.
    /// </summary>
    public readonly record struct TuneColorSet(ZColor Medium, ZColor Dark);
}
