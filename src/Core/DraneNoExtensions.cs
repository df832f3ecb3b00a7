using System.IO;
using IZ.Core.Assets;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core;

/// <summary>
/// Veldetro-specific <see cref="IAssetProvider"/> helpers -- locating theme resources.
/// </summary>
public static class DraneNoExtensions
{
	public static string GetThemeDir(this IAssetProvider ap)
	{
		// A null or whitespace resource directory yields the relative path "themes".
		if (string.IsNullOrWhiteSpace(ap.ResourceDirectory))
			return "themes";

		return Path.Combine(ap.ResourceDirectory, "themes");
	}

	/// <summary>
	/// A null theme falls back to "default", e.g. "res" gives res/themes/music/default.
	/// </summary>
	public static string GetMusicThemeResourcesDir(this IAssetProvider ap, string themeName = null) =>
		Path.Combine(ap.GetThemeDir(), "music", themeName ?? "default");

	/// <summary>
	/// Reads a music theme file by path (resolved against the music theme's directory) and returns its raw bytes.
	/// </summary>
	public static byte[] GetMusicThemeFileContents(this IAssetProvider ap, string musicThemeFilePath, string themeName = null) =>
		ap.GetResourceContents(Path.Combine(ap.GetMusicThemeResourcesDir(themeName), musicThemeFilePath));

	/// <summary>
	/// Reads a music theme file by path (resolved against the music theme's directory) and returns its text.
	/// </summary>
	public static string GetMusicThemeFileText(this IAssetProvider ap, string musicThemeFilePath, string themeName = null) =>
		ap.GetResourceText(Path.Combine(ap.GetMusicThemeResourcesDir(themeName), musicThemeFilePath));
}
