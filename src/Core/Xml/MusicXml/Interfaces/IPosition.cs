/*
 * Default and relative x/y offsets as nullable decimals, plus a placement string, for MusicXml
 * elements.
 */
namespace Veldetro.Core.Xml.MusicXml.Interfaces
{
    public interface IPosition
    {
        decimal? DefaultX { get; set; }
        decimal? DefaultY { get; set; }
        decimal? RelativeX { get; set; }
        decimal? RelativeY { get; set; }
        string Placement { get; set; }
    }
}
