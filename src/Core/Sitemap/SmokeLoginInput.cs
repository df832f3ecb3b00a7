namespace Veldetro.Core.Sitemap;

/// <summary>The one launch login that a remote-control launch may send through its loopback
/// listener. It is armed at launch, opens when the start page does, is spent by its first use and
/// lapses when its time runs out.</summary>
public sealed class SmokeLoginInput {
	/// <summary>How long an armed input waits for the start page to open.</summary>
	public const long ArmedMilliseconds = 10 * 60 * 1000;
	/// <summary>How long the input stays usable once the start page has opened.</summary>
	public const long LifetimeMilliseconds = 2 * 60 * 1000;

	private readonly long _armedAt;
	private long? _openedAt;
	private bool _spent;

	private SmokeLoginInput(long nowMs) {
		_armedAt = nowMs;
	}

	/// <summary>Armed only for a native player (not the editor) on a remote-control launch of the
	/// running environment; null otherwise.</summary>
	public static SmokeLoginInput ArmLoopback(string[] arguments, string environment, bool nativePlayer, bool editor, long nowMs) {
		if (!nativePlayer || editor || !RemoteControlLaunch.IsSmokeLaunch(arguments, environment)) { return null; }
		return new SmokeLoginInput(nowMs);
	}

	public void BeginLifetime(long nowMs) {
		if (_openedAt == null && !this.Expired(nowMs)) { _openedAt = nowMs; }
	}

	public bool Expired(long nowMs) {
		if (_spent) { return true; }
		return _openedAt is long opened ? nowMs - opened > LifetimeMilliseconds : nowMs - _armedAt > ArmedMilliseconds;
	}

	public bool TryConsume(long nowMs) {
		if (_openedAt == null || this.Expired(nowMs)) { return false; }
		_spent = true;
		return true;
	}

	public void Revoke() {
		_spent = true;
	}
}
