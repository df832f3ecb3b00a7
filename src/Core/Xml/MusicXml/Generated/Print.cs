/*
 * Models a MusicXML print element as a property bag on MXml with no logic of its own: child
 * elements are tagged with MusicXmlContent and XML attributes with MusicXmlAttribute, each
 * carrying its MusicXML name. Reference-typed children and nullable value-typed attributes start
 * as null, so an unset value stays distinct from an explicit one. The staff-layout list is the
 * only member that starts non-null.
 */
using System;
using System.Collections.Generic;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Xml.MusicXml.Generated {
    public class Print : MXml {
        /// <summary>
        /// Each single layout child below holds at most one instance; they start null and nothing
        /// here creates them on demand.
        /// </summary>
        [MusicXmlContent("page-layout")]
		public PageLayout PageLayout { get; set; }

        [MusicXmlContent("system-layout")]
		public SystemLayout SystemLayout { get; set; }

        [MusicXmlContent("measure-layout")]
		public MeasureLayout MeasureLayout { get; set; }

        [MusicXmlContent("measure-numbering")]
		public MeasureNumbering MeasureNumbering { get; set; }

        [MusicXmlContent("part-name-display")]
		public PartNameDisplay PartNameDisplay { get; set; }

        [MusicXmlContent("part-abbreviation-display")]
		public PartAbbreviationDisplay PartAbbreviationDisplay { get; set; }

        /// <summary>
        /// Declared uint?, so a negative count cannot be stored and null means the attribute was
        /// not given; the class does not check NewPage before this is set.
        /// </summary>
        [MusicXmlAttribute("blank-page")]
		[ApiDocs("The number of blank pages to insert before the current measure. It is ignored if new-page is not 'yes'. These blank pages have no music, but may have text or images specified by the credit element. This is used to allow a combination of pages that are all text, or all text and images, together with pages of music.")]
        public uint? BlankPage { get; set; }

        [MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id { get; set; }

        [MusicXmlAttribute("new-page")]
		[ApiDocs("Indicates whether to force a page break, or to force the current music onto the same page as the preceding music. Normally this is the first music data within a measure. If used in multi-part music, the attributes should be placed in the same positions within each part, or the results are undefined.")]
        public bool? NewPage { get; set; }

        [MusicXmlAttribute("new-system")]
		[ApiDocs("Indicates whether to force a system break, or to force the current music onto the same system as the preceding music. Normally this is the first music data within a measure. If used in multi-part music, the attributes should be placed in the same positions within each part, or the results are undefined.")]
        public bool? NewSystem { get; set; }

        /// <summary>
        /// Kept as a string rather than a number, so page labels are stored as given without
        /// parsing.
        /// </summary>
        [MusicXmlAttribute("page-number")]
		[ApiDocs("Sets the number of a new page. It is ignored if new-page is not 'yes'.")]
        public string PageNumber { get; set; }

        /// <summary>
        /// The only repeatable child here: it starts as an empty list so items can be added
        /// directly, though the setter still accepts null.
        /// </summary>
        [MusicXmlContent("staff-layout")]
		public List<StaffLayout> StaffLayout { get; set; } = new List<StaffLayout>();

        [MusicXmlAttribute("staff-spacing")]
		[ApiDocs("Specifies spacing between multiple staves in tenths of staff space. Deprecated as of Version 1.1; the staff-layout element should be used instead. If both are present, the staff-layout values take priority.")]
        public decimal? StaffSpacing { get; set; }
    }
}
