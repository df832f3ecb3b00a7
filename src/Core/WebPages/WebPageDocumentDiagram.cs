/*
 * Converts chart-block metadata between the archive form DiagramMeta and this page-document form,
 * in both directions, and each direction copies the styles into a fresh list so the two objects
 * never share one.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Diagrams.Seeds;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// The metadata a chart block's archive may carry: its title, caption,
    /// key, notes and styles.
    /// </summary>
    public class WebPageDocumentDiagram : TransientObject
    {
        public string DiagramId { get; set; }
        public string Title { get; set; }
        public string Caption { get; set; }
        /// <summary>The label used for the chart; empty when unset.</summary>
        public string Key { get; set; }
        public ushort KeySig { get; set; }
        public string Notes { get; set; }
        [ApiFormat()]
        public List<string> Styles { get; set; } = new List<string>();

        public static WebPageDocumentDiagram FromMeta(DiagramMeta meta)
        {
            var diagram = new WebPageDocumentDiagram
            {
                Title = meta.Title,
                Caption = meta.Caption,
                Key = meta.Key,
                Notes = meta.Notes,
            };
            // A null style list leaves the initialized empty list in place, so Styles is not null
            // after conversion from meta.
            if (meta.Styles != null) diagram.Styles = new List<string>(meta.Styles);
            return diagram;
        }

        /// <summary>
        /// Null Key and Notes become empty strings here, while Title and Caption pass through
        /// unchanged, null included.
        /// </summary>
        public DiagramMeta ToMeta() => new DiagramMeta
        {
            Title = Title,
            Caption = Caption,
            Key = Key ?? "",
            Notes = Notes ?? "",
            Styles = new List<string>(Styles),
        };
    }
}
