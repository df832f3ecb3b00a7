using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>
  /// The call-to-action flows and the shapes of their content ids and entry paths.
  /// </summary>
  public static class CtaFlows {
    public const int MaxLength = 200;

    public static readonly IReadOnlyCollection<string> All = new HashSet<string>(StringComparer.Ordinal) {
      "sheet-music", "exercise", "lesson", "download", "hero_video", "account",
      "metronome", "virtual_piano", "chord_finder", "circle_of_fifths", "ear_training", "sight_reading",
    };

    public static bool IsFlow(string flow) => flow != null && All.Contains(flow);

    /// <summary>
    /// A content id is a site path without slashes at either end, query or fragment:
    /// "/lessons/intro/" gives "lessons/intro".
    /// </summary>
    public static bool TryContentId(string contentId, out string content) {
      content = "";
      if (string.IsNullOrWhiteSpace(contentId)) return false;
      var id = contentId.Trim().Trim('/');
      if (id.Length == 0 || id.Length > MaxLength || !id.All(IsPathChar) || id.Contains("//") || id.Split('/').Any(p => p == "." || p == "..")) return false;
      content = id;
      return true;
    }

    /// <summary>
    /// An entry path is a site path with one leading slash, without query or fragment; blank is
    /// the root "/".
    /// </summary>
    public static bool TryEntryPath(string entryPath, out string entry) {
      entry = "/";
      if (string.IsNullOrWhiteSpace(entryPath)) return true;
      var path = entryPath.Trim();
      var cut = path.IndexOfAny(new[] { '?', '#' });
      if (cut >= 0) path = path.Substring(0, cut);
      path = path.Trim('/');
      if (path.Length == 0) return true;
      string content;
      if (!TryContentId(path, out content)) return false;
      entry = "/" + content;
      return true;
    }

    static bool IsPathChar(char c) =>
      (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '/' || c == '.';
  }
}
