namespace Veldetro.Core.Sitemap;

using System;

/// <summary>External links in test runs: they are not opened, only written down as a receipt that
/// names the destination without its query or fragment.</summary>
public static class SmokeExternalUrl {
	public static bool Sandboxed(bool isTestInstall, bool hasSmokeState) {
		return isTestInstall || hasSmokeState;
	}

	public static string Receipt(string url) {
		if (!Uri.TryCreate(url, UriKind.Absolute, out var uri)) {
			return "[EXTERNAL] withheld (not an absolute url)";
		}
		return "[EXTERNAL] withheld " + uri.GetLeftPart(UriPartial.Path);
	}
}
