namespace Veldetro.Core.Sitemap;

using System;
using System.Text;

/// <summary>The login frame a launcher sends to the remote-control listener: the user name and the
/// password in UTF-8, separated by one NUL byte. Disposing wipes the frame.</summary>
public sealed class SmokeLoginCredentials : IDisposable {
	public const int MaxFrameBytes = 1024;
	private byte[] _frame;

	public string Username { get; private set; }
	public string Password { get; private set; }

	private SmokeLoginCredentials(byte[] frame, string username, string password) {
		_frame = frame;
		this.Username = username;
		this.Password = password;
	}

	/// <summary>Null when the frame is not exactly two non-empty fields within the size bound.</summary>
	public static SmokeLoginCredentials Parse(byte[] frame, int count) {
		if (frame == null || count <= 0 || count > frame.Length || count > MaxFrameBytes) { return null; }
		int separator = Array.IndexOf(frame, (byte)0, 0, count);
		if (separator <= 0 || separator == count - 1 || Array.IndexOf(frame, (byte)0, separator + 1, count - separator - 1) >= 0) {
			return null;
		}
		var strict = new UTF8Encoding(false, true);
		try {
			string username = strict.GetString(frame, 0, separator);
			string password = strict.GetString(frame, separator + 1, count - separator - 1);
			if (username.Trim().Length == 0) { return null; }
			return new SmokeLoginCredentials(frame, username, password);
		} catch (DecoderFallbackException) {
			return null;
		}
	}

	public void Dispose() {
		if (_frame != null) { Array.Clear(_frame, 0, _frame.Length); }
		_frame = null;
		this.Username = null;
		this.Password = null;
	}
}
