/*
 * Models the MusicXML wait element, which has no content and two optional string attributes. These
 * narrow where the wait applies: to one player, and to certain passes through a repeated section.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Xml.MusicXml.Generated
{
    #region  <wait>

    public class Wait : MXml
    {
        [MusicXmlAttribute("player")]
        [ApiDocs("Restricts the &lt;wait&gt; to apply to a single player.")]
        public string Player { get; set; }

        /// <summary>
        /// TimeOnly is stored as raw text, and the class does not parse it into individual pass
        /// numbers.
        /// </summary>
        [MusicXmlAttribute("time-only")]
        [ApiDocs("Restricts the &lt;wait&gt; to apply to a set of times through a repeated section.")]
        public string TimeOnly { get; set; }
    }
    #endregion
}
