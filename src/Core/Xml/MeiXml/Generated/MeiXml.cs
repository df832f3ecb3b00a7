using Veldetro.Core.Xml.MusicXml.BaseClasses;

namespace Veldetro.Core.Xml.MeiXml.Generated
{
    /// <summary>
    /// Base of the MEI element classes, bound to XML as the MusicXML classes are.
    /// </summary>
    public abstract class MeiXml : MXml
    {
    }
}
