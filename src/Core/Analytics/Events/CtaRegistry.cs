/*
 * Maps a site path or content id to a landing kind and, for tools and content, a flow. The path is
 * normalized by CtaFlows.TryEntryPath, then checked as a tool, then against the hero video facts,
 * then by its first segment.
 */
using System;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>
  /// Which call-to-action flow a landing page belongs to: a piece of sheet music, an exercise, a
  /// lesson, a tool, or a hero video the page plays in place.
  /// </summary>
  public static class CtaRegistry {
    public static CtaLanding ResolveLanding(string pathOrId, CtaPageFacts facts = null) {
      string entry;
      // Blank, malformed and root paths give None; "/?utm=x" loses its query and becomes "/".
      if (string.IsNullOrWhiteSpace(pathOrId) || !CtaFlows.TryEntryPath(pathOrId, out entry) || entry == "/")
        return new CtaLanding { Kind = CtaLandingKind.None };
      var content = entry.Substring(1);
      var parts = content.Split('/');

      // Tools win, so "exercises/ear-training" is the ear_training tool, not an exercise.
      var tool = ToolFlow(content);
      if (tool != null) return new CtaLanding { Kind = CtaLandingKind.Tool, Flow = tool, ContentId = content };
      // A page with a hero video and no play control is a hero_video flow, whatever its section.
      if (facts != null && facts.HasHeroVideo && !facts.HasPlay)
        return new CtaLanding { Kind = CtaLandingKind.Content, Flow = "hero_video", ContentId = content };

      var flow = parts[0] switch {
        "sheet-music" => "sheet-music",
        "exercises" => "exercise",
        "lessons" => "lesson",
        _ => null,
      };
      if (flow == null) return new CtaLanding { Kind = CtaLandingKind.Page, ContentId = content };
      // A bare section such as "lessons" is a hub; "lessons/intro" is lesson content.
      if (parts.Length == 1) return new CtaLanding { Kind = CtaLandingKind.Hub, ContentId = content };
      return new CtaLanding { Kind = CtaLandingKind.Content, Flow = flow, ContentId = content };
    }

    static string ToolFlow(string content) => content switch {
      "tools/metronome" => "metronome",
      "tools/virtual-piano" => "virtual_piano",
      "tools/chord-finder" => "chord_finder",
      "tools/circle-of-fifths" => "circle_of_fifths",
      "exercises/ear-training" => "ear_training",
      "exercises/sight-reading" => "sight_reading",
      _ => null,
    };
  }
}
