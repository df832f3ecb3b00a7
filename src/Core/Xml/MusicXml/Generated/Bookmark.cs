namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using System;
    using IZ.Core.Data.Attributes;
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    
    
    /// <summary>
    /// Maps the bookmark element. Id must be unique across the whole document. Element and Position
    /// pick a descendant of the next sibling that is not a link or bookmark, and when Element is
    /// null the bookmark points at that sibling itself. Position counts from 1, is ignored without
    /// Element, and stays null when absent. For example, Element "beam" with Position 2 selects the
    /// second beam under that sibling.
    /// </summary>
    public class Bookmark : MXml
    {
        /// <summary>
        /// The identifier for this bookmark, unique within this document.
        /// </summary>
        [MusicXmlAttribute("id")]
        [ApiDocs("The identifier for this bookmark, unique within this document.")]
        public string Id { get; set; }

        /// <summary>
        /// The element attribute specifies an element type for a descendant of the next sibling element that is not a &lt;link&gt; or &lt;bookmark&gt; element. When not present, the &lt;bookmark&gt; or &lt;link&gt; element refers to the next sibling element in the MusicXML file.
        /// </summary>
        [MusicXmlAttribute("element")]
        [ApiDocs("The element attribute specifies an element type for a descendant of the next sibling element that is not a &lt;link&gt; or &lt;bookmark&gt; element. When not present, the &lt;bookmark&gt; or &lt;link&gt; element refers to the next sibling element in the MusicXML file.")]
        public string Element { get; set; }

        /// <summary>
        /// The name for this bookmark.
        /// </summary>
        [MusicXmlAttribute("name")]
        [ApiDocs("The name for this bookmark.")]
        public string Name { get; set; }

        /// <summary>
        /// The position attribute specifies the position of the descendant element specified by the element attribute, where the first position is 1. The position attribute is ignored if the element attribute is not present.  For instance, an element value of 'beam' and a position value of '2' defines the &lt;link&gt; or &lt;bookmark&gt; to refer to the second beam descendant of the next sibling element that is not a &lt;link&gt; or &lt;bookmark&gt; element. This is equivalent to an XPath test of [.//beam[2]] done in the context of the sibling element.
        /// </summary>
        [MusicXmlAttribute("position")]
        [ApiDocs("The position attribute specifies the position of the descendant element specified by the element attribute, where the first position is 1. The position attribute is ignored if the element attribute is not present.<br><br>For instance, an element value of 'beam' and a position value of '2' defines the &lt;link&gt; or &lt;bookmark&gt; to refer to the second beam descendant of the next sibling element that is not a &lt;link&gt; or &lt;bookmark&gt; element. This is equivalent to an XPath test of [.//beam[2]] done in the context of the sibling element.")]
        public Nullable<uint> Position { get; set; }
    }
}
