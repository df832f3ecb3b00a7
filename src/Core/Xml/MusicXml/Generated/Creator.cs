namespace Veldetro.Core.Xml.MusicXml.Generated
{
    using Veldetro.Core.Xml.MusicXml.BaseClasses;
    using System;

    /// <summary>
    /// The creator element identifies someone involved in the creation of the score.
    /// </summary>
    public class Creator : MXml
    {
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [MusicXmlContent("#text")]
        public string Value { get; set; }
        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [MusicXmlAttribute("type")]
        [IZ.Core.Data.Attributes.ApiDocs("Distinguishes different creative contributions. Thus there can be multiple &lt;creator&gt; elements within an &lt;identification&gt; element. Standard values are composer, lyricist, and arranger. Other values may be used for different types of creative roles. This attribute should usually be used even if there is just a single &lt;creator&gt; element.")]
        public string Type { get; set; }
    }
}
