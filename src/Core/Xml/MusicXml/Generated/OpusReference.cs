/*
 * Holds an opus-reference element made only of XLink attributes: href, actuate, role, show, title
 * and type, each kept as a string under its prefixed xlink name. It derives from MXml and has no
 * text content, so the reference consists of nothing more than these strings.
 */
using System.Xml;
using System.Xml.Serialization;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Xml.MusicXml.BaseClasses;

#nullable disable
#pragma warning disable CS1591
namespace Veldetro.Core.Xml.MusicXml.Generated
{
    public class OpusReference : MXml
    {
        /// <summary>
        /// Stored as given; the href is not resolved, fetched or checked as a URI by this class.
        /// </summary>
        [MusicXmlAttribute("xlink:href")]
        [ApiDocs(
            "The href attribute provides the data that allows an application to " +
            "find a remote resource or resource fragment. See the <a " +
            "href='https://www.w3.org/TR/xlink11/#link-locators'>definition in the XML Linking " +
            "Language recommendation</a>."
        )]
        public string XlinkHref { get; set; }

        /// <summary>
        /// Null when absent; the documented default of onRequest is not filled in, so a reader
        /// wanting it treats null as onRequest.
        /// </summary>
        [MusicXmlAttribute("xlink:actuate")]
        [ApiDocs(
            "The actuate attribute is used to communicate the desired timing of traversal " +
            "from the starting resource to the ending resource. The default value is " +
            "onRequest. See the <a href='https://www.w3.org/TR/xlink11/#link-behaviors'>definition " +
            "in the XML Linking Language recommendation</a>."
        )]
        public string XlinkActuate { get; set; }

        /// <summary>
        /// Role and title are free text with no checks.
        /// </summary>
        [MusicXmlAttribute("xlink:role")]
        [ApiDocs(
            "The role attribute indicates a property of the link. See the <a " +
            "href='https://www.w3.org/TR/xlink11/#link-semantics'>definition in the XML Linking " +
            "Language recommendation</a>."
        )]
        public string XlinkRole { get; set; }

        /// <summary>
        /// Likewise null when absent, rather than the documented replace default.
        /// </summary>
        [MusicXmlAttribute("xlink:show")]
        [ApiDocs(
            "The show attribute is used to communicate the desired presentation of " +
            "the ending resource on traversal from the starting resource. The default value is " +
            "replace. See the <a href='https://www.w3.org/TR/xlink11/#link-behaviors'>definition " +
            "in the XML Linking Language recommendation</a>."
        )]
        public string XlinkShow { get; set; }

        [MusicXmlAttribute("xlink:title")]
        [ApiDocs(
            "The title attribute describes the meaning of a link or resource " +
            "in a human-readable fashion. See the <a " +
            "href='https://www.w3.org/TR/xlink11/#link-semantics'>definition in the XML Linking " +
            "Language recommendation</a>."
        )]
        public string XlinkTitle { get; set; }

        /// <summary>
        /// Kept as any string even though only one value is documented as valid; this class does
        /// not enforce it.
        /// </summary>
        [MusicXmlAttribute("xlink:type")]
        [ApiDocs(
            "The type attribute identifies XLink element types. In MusicXML, the " +
            "value is always simple. See the <a " +
            "href='https://www.w3.org/TR/xlink11/#link-types'>definition in the XML Linking Language " +
            "recommendation</a>."
        )]
        public string XlinkType { get; set; }
    }
}
#pragma warning restore CS1591
#nullable restore
