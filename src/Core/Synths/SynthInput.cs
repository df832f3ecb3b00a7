/*
 * Holds values only and enforces no rule itself, so a reader of this object decides whether
 * SynthFileId or Sections applies.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
    /// <summary>A synthesizer to save: one whole file by id, or sections.</summary>
    public class SynthInput : TransientObject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public InstrumentCategory InstrumentCategory { get; set; }
        /// <summary>
        /// Left unset, Visibility is Private, the enum's zero value.
        /// </summary>
        public SynthVisibility Visibility { get; set; }
        public string SynthFileId { get; set; }
        public int? Revision { get; set; }
        public int? InputRevision { get; set; }
        /// <summary>
        /// Each entry is a SynthSectionInput: a file with its key and velocity bounds, transpose
        /// and gain.
        /// </summary>
        [ApiFormat]
        public List<SynthSectionInput> Sections { get; set; }
        public string OperationId { get; set; }
    }
}
