using System;

namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    /// <summary>
    /// Binds a property to child elements, or to the element's text when named "#text".
    /// </summary>
    public abstract class MusicXmlContentAttribute : MusicXmlAttribute
    {
        protected MusicXmlContentAttribute(string[] xmlTagNames) : base(xmlTagNames)
        {
        }
    }

    public class MusicXmlContent : MusicXmlContentAttribute
    {
        public MusicXmlContent(params string[] xmlTagNames) : base(xmlTagNames)
        {
        }
    }
}
