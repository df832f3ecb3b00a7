/*
 * Groups the value, alteration and type children of one MusicXML degree element, plus its
 * print-object attribute.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class Degree : MXml
    {
        [MusicXmlContent("degree-value")]
        public DegreeValue DegreeValue { get; set; }

        [MusicXmlContent("degree-alter")]
        public DegreeAlter DegreeAlter { get; set; }

        [MusicXmlContent("degree-type")]
        public DegreeType DegreeType { get; set; }

        /// <summary>
        /// Null leaves print-object unset; nothing here turns it into the documented yes.
        /// </summary>
        [ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        [MusicXmlAttribute("print-object")]
        public bool? PrintObject { get; set; }
        
    }
}
