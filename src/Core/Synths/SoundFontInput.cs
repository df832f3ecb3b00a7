using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths {
  // What the editor sends for an imported SoundFont.
  public class SoundFontInput : TransientObject {
    // Omit to create; the id of an existing document to update it.
    public string? Id { get; set; }
    public string? Name { get; set; }
    public InstrumentCategory InstrumentCategory { get; set; }
    public SynthVisibility Visibility { get; set; }
    public License License { get; set; }
    // A preview's DerivedFromFileId, unchanged, when resubmitting it to edit: what the document
    // was made of is true no matter how many times it has since been saved.
    public string? DerivedFromFileId { get; set; }
    // The client's resume key for this import request.
    public string? OperationId { get; set; }
    /// <summary>
    /// Zones use the same shape as the preview's, so an extract can be sent back unchanged.
    /// </summary>
    public List<SoundFontZoneInput> Zones { get; set; } = new();
  }
}
