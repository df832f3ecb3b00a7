/*
 * Represents an empty beat-unit-dot element; the class declares no members of its own.
 */
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    public class BeatUnitDot : MXml
    {
    }
}
