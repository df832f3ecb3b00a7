namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// A pair of colours, each "#rrggbb".
    /// </summary>
    public class MascotPalette
    {
        public string Primary { get; set; }
        public string Secondary { get; set; }
    }
}
