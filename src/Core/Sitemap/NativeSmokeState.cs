/*
 * Keeps string preferences in preferences.json inside the directory named by
 * -remoteControlStateDirectory. The file is read on first access, Get, Contains, Set and Delete
 * change only the in-memory dictionary, and nothing reaches disk until Save.
 */
using IZ.Core.Json;

namespace Veldetro.Core.Sitemap;

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;

/// <summary>The production preference file without the secure store: a private UTF-8 JSON object
/// under the capability directory. Only explicit smoke and development launches use it.</summary>
public sealed class NativeSmokeState {
	private Dictionary<string, string> _preferences;
	private readonly string _file;
	public string DirectoryPath { get; }

	private NativeSmokeState(string directory) {
		this.DirectoryPath = directory;
		Directory.CreateDirectory(directory);
		_file = Path.Combine(directory, "preferences.json");
	}

	private Dictionary<string, string> Preferences {
		get {
			// Loaded once: a missing file starts an empty ordinal dictionary, and a file that
			// deserializes to null throws.
			if (_preferences != null) { return _preferences; }
			if (!File.Exists(_file)) {
				return _preferences = new(StringComparer.Ordinal);
			}
			return _preferences = ZJson.DeserializeObject<Dictionary<string, string>>(null, File.ReadAllText(_file))
				?? throw new InvalidOperationException("Native smoke preferences unavailable.");
		}
	}

	public static NativeSmokeState Open(string[] arguments, string environment) {
		string directory = null;
		for (int index = 0; index < arguments.Length; index++) {
			if (arguments[index] != "-remoteControlStateDirectory") { continue; }
			// A repeated flag, or one with no value after it, is refused.
			if (directory != null || index + 1 >= arguments.Length) {
				throw new ArgumentException("Invalid native smoke state launch.");
			}
			directory = arguments[++index];
		}
		if (directory == null) { return null; }
		// Without the flag Open returns null; with it, a failed smoke check or a relative
		// directory throws.
		if (!RemoteControlLaunch.IsSmokeLaunch(arguments, environment) || !Path.IsPathRooted(directory)) {
			throw new ArgumentException("Native smoke state requires its environment launch capability.");
		}
		return new NativeSmokeState(Path.GetFullPath(directory));
	}

	public string Get(string key) {
		return this.Preferences.TryGetValue(key, out var value) ? value : "";
	}

	public string InstallationClientId(string storedClientId) {
		if (storedClientId?.StartsWith("v1_", StringComparison.Ordinal) == true) {
			return storedClientId;
		}
		// An id without the v1_ prefix is replaced. Thirty-two random bytes give 44 base64
		// characters; dropping the one '=' leaves 43, made URL-safe, so the new id is 46 long.
		// Nothing is stored here.
		byte[] bytes = new byte[32];
		using (var random = RandomNumberGenerator.Create()) {
			random.GetBytes(bytes);
		}
		return "v1_" + Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
	}

	public bool Contains(string key) {
		return this.Preferences.ContainsKey(key);
	}

	public void Set(string key, string value) {
		this.Preferences[key] = value;
	}

	public void Delete(string key) {
		this.Preferences.Remove(key);
	}

	public void Save() {
		// Writing a .partial file first means preferences.json is only swapped for a fully written
		// one; finally removes any partial left by a failure.
		string temporary = _file + ".partial";
		try {
			File.WriteAllText(temporary, ZJson.SerializeObject(this.Preferences), new System.Text.UTF8Encoding(false));
			if (File.Exists(_file)) {
				File.Replace(temporary, _file, null);
			} else {
				File.Move(temporary, _file);
			}
		} finally {
			if (File.Exists(temporary)) { File.Delete(temporary); }
		}
	}
}
