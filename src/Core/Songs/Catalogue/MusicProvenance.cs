/*
 * Records the parser revision behind a work and the approval of each arrangement's files.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Catalogue
{
    public class MusicProvenance
    {
        public string ParserVersion { get; set; } = "";
        public List<MusicArrangementApproval> Approvals { get; set; } = new List<MusicArrangementApproval>();
    }
}
