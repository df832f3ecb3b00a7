using System;

namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    /// <summary>
    /// Binds a property to one or more XML names; XmlObject reads and writes the marked properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public abstract class MusicXmlAttribute : Attribute
    {
        protected MusicXmlAttribute(string[] xmlTagNames)
        {
            XmlTagNames = xmlTagNames ?? Array.Empty<string>();
        }

        public string[] XmlTagNames { get; }
    }

    /// <summary>
    /// Binds a property to an XML attribute of the element.
    /// </summary>
    public class MusicXmlAttributeAttribute : MusicXmlAttribute
    {
        public MusicXmlAttributeAttribute(params string[] xmlTagNames) : base(xmlTagNames)
        {
        }
    }
}
