using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    /// <summary>
    /// A dot on the normal type of a tuplet.
    /// </summary>
    public class NormalDot : MXml
    {
    }
}
