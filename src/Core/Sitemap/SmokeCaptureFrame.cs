namespace Veldetro.Core.Sitemap;

using System;

/// <summary>Frame captures of a remote-control launch: one capture at a time, a bounded number per
/// launch, with every private box painted out before the pixels are encoded.</summary>
public static class SmokeCaptureFrame {
	public const int MaxCaptures = 1000;

	public readonly struct PrivateBox {
		public float X { get; }
		public float Y { get; }
		public float Width { get; }
		public float Height { get; }

		public PrivateBox(float x, float y, float width, float height) {
			this.X = x;
			this.Y = y;
			this.Width = width;
			this.Height = height;
		}
	}

	public sealed class Session {
		private readonly object _gate = new object();
		private int _count;
		private bool _busy;
		private bool _revoked;

		private Session() {
		}

		/// <summary>Armed only for a native player (not the editor) of a known application on a
		/// remote-control launch of the running environment; null otherwise.</summary>
		public static Session Arm(string[] arguments, string applicationId, bool nativePlayer, bool editor, long nowMs, string environment) {
			if (!nativePlayer || editor || string.IsNullOrWhiteSpace(applicationId)
					|| !RemoteControlLaunch.IsSmokeLaunch(arguments, environment)) {
				return null;
			}
			return new Session();
		}

		public bool TryBegin(long nowMs, out int id) {
			lock (_gate) {
				id = 0;
				if (_revoked || _busy || _count >= MaxCaptures) { return false; }
				_busy = true;
				id = ++_count;
				return true;
			}
		}

		public void End(bool captured) {
			lock (_gate) {
				_busy = false;
			}
		}

		public void Revoke() {
			lock (_gate) {
				_revoked = true;
			}
		}
	}

	/// <summary>A credential field or container is masked unless it is a text field with nothing in it.</summary>
	public static bool MasksCredential(bool isTextField, string value) {
		return !isTextField || !string.IsNullOrEmpty(value);
	}

	/// <summary>Paints the boxes (top-down screen coordinates, widened to whole pixels) opaque black on
	/// a copy of the bottom-up RGBA rows and encodes the copy; the copy is wiped afterwards.</summary>
	public static byte[] Encode(byte[] rgba, int width, int height, PrivateBox[] boxes, Func<byte[], int, int, byte[]> png) {
		if (rgba == null || width <= 0 || height <= 0 || rgba.Length != checked(width * height * 4)) {
			throw new ArgumentException("The pixels do not match the frame size.");
		}
		var safe = (byte[])rgba.Clone();
		try {
			foreach (var box in boxes ?? Array.Empty<PrivateBox>()) {
				if (!IsFinite(box.X) || !IsFinite(box.Y) || !IsFinite(box.Width) || !IsFinite(box.Height)) {
					throw new ArgumentException("A private box is not finite.");
				}
				int left = Math.Max(0, (int)Math.Floor(box.X));
				int right = Math.Min(width, (int)Math.Ceiling(box.X + box.Width));
				int top = Math.Max(0, (int)Math.Floor(box.Y));
				int bottom = Math.Min(height, (int)Math.Ceiling(box.Y + box.Height));
				for (int y = top; y < bottom; y++) {
					int row = (height - 1 - y) * width;
					for (int x = left; x < right; x++) {
						int i = (row + x) * 4;
						safe[i] = 0;
						safe[i + 1] = 0;
						safe[i + 2] = 0;
						safe[i + 3] = 255;
					}
				}
			}
			return png(safe, width, height);
		} finally {
			Array.Clear(safe, 0, safe.Length);
		}
	}

	private static bool IsFinite(float value) {
		return !float.IsNaN(value) && !float.IsInfinity(value);
	}
}
