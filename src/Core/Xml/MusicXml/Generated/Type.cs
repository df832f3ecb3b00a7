/*
 * Models the MusicXML type element. The text content goes in Value and an optional size attribute
 * goes in Size, and neither string is validated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <type>

    /// <summary>
    /// Inside this namespace the simple name Type binds to this class ahead of System.Type from the
    /// using directive, so reflection code here must write System.Type in full.
    /// </summary>
    public class Type : MXml
    {
        [MusicXmlContent("#text")]
        public string Value { get; set; }

        [MusicXmlAttribute("size")]
        [ApiDocs("Indicates full, cue, grace-cue, or large size. If not specified, the value is full for regular notes, grace-cue for notes that contain both &lt;grace&gt; and &lt;cue&gt; elements, and cue for notes that contain either a &lt;cue&gt; or a &lt;grace&gt; element, but not both.")]
        public string Size { get; set; }
    }
    #endregion
}
