using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Time;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Scores {
  public interface IMark : IBeatSpan {
    /// <summary>
    /// Notes under the Mark to be performed.
    /// </summary>
    List<INote> MarkNotes { get; }
  }
}
