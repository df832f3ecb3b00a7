namespace Veldetro.Core.Sitemap;

using System.IO;

/// <summary>Saves in a remote-control launch: nobody is there to answer a save dialog, so files go
/// straight into the launch's downloads folder.</summary>
public static class SmokeDownload {
	/// <summary>The folder for a player (not the editor) of a known application on a remote-control
	/// launch of the running environment: "downloads" under the launch's state directory, else under
	/// the app's data path. Null everywhere else.</summary>
	public static string FolderPath(string applicationId, bool editor, string[] arguments, string environment, string persistentDataPath, string stateDirectory) {
		if (editor || string.IsNullOrWhiteSpace(applicationId) || !RemoteControlLaunch.IsSmokeLaunch(arguments, environment)) {
			return null;
		}
		var root = stateDirectory ?? persistentDataPath;
		return string.IsNullOrEmpty(root) ? null : Path.Combine(root, "downloads");
	}
}
