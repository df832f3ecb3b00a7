namespace Veldetro.Core.Sitemap;

using System.IO;
using Veldetro.Core.Analytics;

/// <summary>Downloads in test runs: saved with no file dialog into a downloads folder beside the smoke
/// state, or in the app's data folder for any other test install, so the run can read them back.</summary>
public static class SmokeDownload {
	public static string FolderPath(string applicationIdentifier, bool isEditor, string[] arguments, string environment,
		string persistentDataPath, string smokeStateDirectory) {
		if (smokeStateDirectory != null) { return Path.Combine(smokeStateDirectory, "downloads"); }
		if (!TrackingDecision.IsTestInstall(applicationIdentifier, isEditor, false, arguments, environment)) { return null; }
		return Path.Combine(persistentDataPath, "downloads");
	}
}
