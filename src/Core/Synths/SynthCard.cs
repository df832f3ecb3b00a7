using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sitemap.Synthesizers;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths
{
  /// <summary>A synthesizer as a results card: enough to name it and know it plays.</summary>
  public sealed class SynthCard
  {
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public string Owner { get; set; }
    public InstrumentCategory Category { get; set; }
    public string Summary { get; set; } = "";
    public SynthVisibility Visibility { get; set; }
    public string Label { get; set; }

    public string Href => SynthesizersPage.SynthPath(Id);

    /// <summary>
    /// A card for a synthesizer.
    /// </summary>
    /// <param name="ownerUsername">The account's username when the client knows one.</param>
    public static SynthCard From(InstrumentSynthesizer synth, string ownerUsername = null)
    {
      return new SynthCard
      {
        Id = synth.Id,
        Name = synth.Name,
        Owner = ownerUsername ?? synth.OwnerName,
        Category = synth.InstrumentCategory,
        Summary = SynthRules.CardSummary(synth),
        Visibility = synth.Visibility,
      };
    }

    /// <summary>
    /// The synthesizers the viewer has published or uploaded,
    /// de-duplicated on their synthesizer: the library's "Mine" list.
    /// </summary>
    /// <param name="owned">The viewer's own publications.</param>
    /// <param name="uploads">The viewer's uploads.</param>
    /// <param name="uid">The signed-in user's id, for deciding the label.</param>
    /// <param name="username">The viewer's display name.</param>
    public static List<SynthCard> Mine(IEnumerable<InstrumentSynthesizer> owned, IEnumerable<SynthUpload> uploads, string uid, string username)
    {
      var seen = new HashSet<string>();
      var cards = new List<SynthCard>();
      foreach (var synth in owned.Concat(uploads.Select(u => u.Synth)).Where(s => s != null))
      {
        // Ids already seen are skipped, so a synthesizer that is both owned and uploaded gives a
        // single card, taken from the owned list.
        if (!seen.Add(synth.Id)) continue;
        // The viewer's name is only shown for synthesizers that belong to the viewer; other owners
        // keep the name stored on the synthesizer.
        var card = From(synth, synth.UserId != null && synth.UserId == uid ? username : null);
        card.Label = SynthRules.OwnershipLabel(synth, uid);
        cards.Add(card);
      }
      return cards;
    }

    /// <summary>The WebId of a synthesizer's file, when it has one.</summary>
    public static string WebId(InstrumentSynthesizer synth) => ((IEnumerable<InstrumentSynthSection>)synth.Sections).FirstOrDefault()?.SynthFile?.WebId;
  }
}
