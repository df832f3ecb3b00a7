using System;
using System.Text.RegularExpressions;

namespace Veldetro.Core.WebPages.Editing
{
  /// <summary>Server-side guards for authored Markdown hrefs and inline HTML (BROKEN-LINKS-ROOT-CAUSE P3).</summary>
  public static class WebPageMarkdownSafety
  {
    /// <summary>
    /// Captures an inline link's target, with optional &lt;&gt; around it and an optional quoted
    /// title.
    /// </summary>
    private static readonly Regex MarkdownHref = new Regex(@"\[[^\]]*\]\(\s*<?([^)\s>]+)>?(?:\s+""[^""]*"")?\s*\)");
    /// <summary>Executable embeds and links: element starts that run or can hide logic, event-handler attrs.</summary>
    private static readonly Regex Executable = new Regex(
      @"<\s*(script|iframe|object|embed|form|svg|math|link|meta|base|style)\b|</\s*(script|iframe|object|embed)\b|\bon[a-z]+\s*=",
      RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    /// <summary>A javascript:/vbscript:/data: URL anywhere — one rule for autolinks, inline links, images and raw HTML</summary>
    private static readonly Regex ExecutableScheme = new Regex(
      @"<\s*(?<scheme>javascript|vbscript|data)\s*:[^>\r\n]*>|(?<![A-Za-z0-9])(?<scheme>javascript|vbscript|data)\s*:[A-Za-z0-9/?#&=%+.,;_~@!-]",
      RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    /// <summary>Any element tag, not a fixed blacklist: benign inline Markdown HTML still never renders</summary>
    private static readonly Regex RawHtmlTag = new Regex(
      @"<(?:/?[a-zA-Z][a-zA-Z0-9:-]*|!--|!\[CDATA)[\s/>]", RegexOptions.CultureInvariant);
    /// <summary>
    /// Fenced and inline code are blanked before the scheme and HTML checks, so code samples may
    /// show tags.
    /// </summary>
    private static readonly Regex Fenced = new Regex(@"```[\s\S]*?```", RegexOptions.CultureInvariant);
    private static readonly Regex InlineCode = new Regex(@"`[^`\n]+`");

    /// <summary>Null if the Markdown body is safe to host; otherwise a short reason for BadInput</summary>
    public static string UnsafeProblem(string markdown)
    {
      // Null or empty Markdown counts as safe.
      if (string.IsNullOrEmpty(markdown)) { return null; }
      var prose = StripCode(markdown);
      // The order decides which reason is reported: a script URL first, then executable HTML, then
      // any raw tag.
      var scheme = ExecutableScheme.Match(prose);
      if (scheme.Success) { return "a " + scheme.Groups["scheme"].Value.ToLowerInvariant() + " URL is not allowed"; }
      if (Executable.IsMatch(prose)) { return "HTML that can run is not allowed"; }
      if (RawHtmlTag.IsMatch(prose)) { return "raw HTML is not allowed; write Markdown"; }
      // Links are read from the original markdown, not the stripped prose, so a link inside code
      // is still checked.
      foreach (Match match in MarkdownHref.Matches(markdown))
      {
        if (!IsAllowedHref(match.Groups[1].Value))
        {
          return "the link target '" + match.Groups[1].Value + "' is not an allowed URL";
        }
      }
      return null;
    }

    /// <summary>Fragments, absolute https/http/mailto, and relative hrefs; never script-capable</summary>
    public static bool IsAllowedHref(string href)
    {
      if (string.IsNullOrWhiteSpace(href)) { return false; }
      var value = href.Trim();
      // A fragment must be more than "#" and contain no spaces or line breaks.
      if (value.StartsWith("#"))
      {
        return value.Length > 1 && value.IndexOfAny(new[] { ' ', '\n', '\r' }) < 0;
      }
      var colon = value.IndexOf(':');
      if (colon < 0)
      {
        // An entity before the first '/', '?' or '#' could spell a scheme, so it fails.
        var end = value.IndexOfAny(new[] { '/', '?', '#' });
        if (value.IndexOf('&', 0, end < 0 ? value.Length : end) >= 0) { return false; }
        // With no scheme, the target must start with '/', '.' or a letter or digit. For example
        // "?q" and "-x" fail.
        return value[0] == '/' || value[0] == '.' || char.IsLetterOrDigit(value[0]);
      }
      // Everything before the first colon is the scheme, so "a/b:c" fails because "a/b" is not an
      // allowed scheme.
      var scheme = value.Substring(0, colon);
      return scheme.Equals("https", StringComparison.OrdinalIgnoreCase)
        || scheme.Equals("http", StringComparison.OrdinalIgnoreCase)
        || scheme.Equals("mailto", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Rendered Markdown navigation — absolute https/http, fragments and app paths</summary>
    public static bool IsAllowedAppNavigation(string href)
    {
      if (string.IsNullOrWhiteSpace(href)) { return false; }
      var value = href.Trim();
      if (value.StartsWith("#")) { return IsAllowedHref(value); }
      if (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
        || value.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      // Any other scheme fails, mailto included. A bare path gains a leading '/', so "lessons/x"
      // is checked as "/lessons/x".
      if (value.IndexOf(':') >= 0) { return false; }
      return IsAllowedHref(value.StartsWith("/") ? value : "/" + value);
    }

    private static string StripCode(string markdown)
    {
      var withoutFences = Fenced.Replace(markdown, " ");
      return InlineCode.Replace(withoutFences, " ");
    }
  }
}
