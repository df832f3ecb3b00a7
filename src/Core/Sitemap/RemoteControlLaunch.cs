namespace Veldetro.Core.Sitemap;

using System;

/// <summary>
/// Launch contract for the native remote-control surface. The capability token is supplied by the
/// launcher environment or, for existing launchers and same-user smoke tools, by the process argv.
/// </summary>
public sealed class RemoteControlLaunch {
	public const string TokenEnvironmentVariable = "CHORDZY_REMOTE_CONTROL_TOKEN";
	public int Port { get; }
	public string Token { get; }
	public string Environment { get; }

	private RemoteControlLaunch(int port, string token, string environment) {
		this.Port = port;
		this.Token = token;
		this.Environment = environment;
	}

	public static RemoteControlLaunch Parse(string[] arguments, Func<string, string> readEnvironment = null) {
		string rawPort = null;
		string rawToken = null;
		string rawEnvironment = null;

		for (int index = 0; index < arguments.Length; index++) {
			string argument = arguments[index];
			if (argument != "-remoteControlPort" && argument != "-remoteControlToken" && argument != "-remoteControlEnvironment") {
				continue;
			}
			// A flag with no value after it throws, rather than swallowing the next flag as its
			// value.
			if (index + 1 >= arguments.Length) { throw new ArgumentException("Incomplete remote control launch."); }
			string value = arguments[++index];
			if (argument == "-remoteControlPort") {
				if (rawPort != null) { throw new ArgumentException("Duplicate remote control launch argument."); }
				rawPort = value;
			} else if (argument == "-remoteControlToken") {
				if (rawToken != null) { throw new ArgumentException("Duplicate remote control launch argument."); }
				rawToken = value;
			} else {
				if (rawEnvironment != null) { throw new ArgumentException("Duplicate remote control launch argument."); }
				rawEnvironment = value;
			}
		}

		// With none of the three flags present, this is not a remote-control launch and returns
		// null.
		if (rawPort == null && rawToken == null && rawEnvironment == null) { return null; }
		// The environment reader can be injected so that callers can supply values without
		// touching the real process environment.
		string environmentToken = (readEnvironment ?? System.Environment.GetEnvironmentVariable)(TokenEnvironmentVariable);
		// A token from both argv and the environment is refused rather than picking one.
		if (environmentToken != null && rawToken != null) {
			throw new ArgumentException("Ambiguous remote control launch capability.");
		}
		if (rawToken == null) {
			rawToken = environmentToken;
		}

		// The port must be 1024–65535. The token must be 32–128 characters of [A-Za-z0-9_-]. The
		// environment is optional, but if given it must be one of the three names.
		if (!int.TryParse(rawPort, out int port) || port < 1024 || port > 65535 ||
				rawToken == null || rawToken.Length < 32 || rawToken.Length > 128 ||
				!IsToken(rawToken) ||
				(rawEnvironment != null && !IsSmokeEnvironment(rawEnvironment))) {
			throw new ArgumentException("Invalid remote control launch capability.");
		}

		return new RemoteControlLaunch(port, rawToken, rawEnvironment);
	}

	private static bool IsToken(string token) {
		foreach (char value in token) {
			if (value is >= 'a' and <= 'z' or >= 'A' and <= 'Z' or >= '0' and <= '9' or '_' or '-') {
				continue;
			}
			return false;
		}
		return true;
	}

	/// <summary>The same acceptance rule as <see cref="Parse"/>, but total: an ambiguous argv, port,
	/// token, or environment is ordinary untrusted input and must not become an exception on a boot path.</summary>
	public static bool IsSmokeLaunch(string[] arguments, string environment) {
		if (arguments == null || !IsSmokeEnvironment(environment)) { return false; }
		// A parse with no -remoteControlEnvironment has a null Environment, so it is never a smoke
		// launch.
		try { return Parse(arguments)?.Environment == environment; }
		catch (ArgumentException) { return false; }
	}

	private static bool IsSmokeEnvironment(string environment) {
		return environment == "development" || environment == "staging" || environment == "production";
	}

	/// <summary>
	/// Whether a take in progress survives the window losing focus. Only a test install launched with
	/// <c>-ignoreFocus</c> keeps it; everywhere else the take drops.
	///
	/// <para>The <c>-ignoreFocus</c> clause is the switch that keeps the test install's own evidence
	/// meaningful: a capture drawn in the background would otherwise stop matching the golden
	/// comparison.</para>
	/// </summary>
	public static bool KeepsTakeOnFocusLoss(bool isTestInstall, string[] arguments) {
		// Both conditions are required, so -ignoreFocus on a normal install changes nothing.
		return isTestInstall && Array.IndexOf(arguments, "-ignoreFocus") >= 0;
	}
}
