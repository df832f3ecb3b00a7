namespace Veldetro.Core.Sitemap;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>The loopback HTTP surface of a remote-control launch. It listens on 127.0.0.1 at the
/// launch port and serves only requests that carry the launch token (<c>Authorization: Bearer
/// &lt;token&gt;</c>). The request path (<c>/remote-control/&lt;route&gt;?&lt;query&gt;</c> or any page
/// route) goes to the app as a link of its own scheme, and the reply is the app's answer. A POST to
/// <c>/remote-control/login-submit</c> hands its body, the login frame, to the login handler. It answers
/// HTTP/1.1 on a socket of its own, one request a connection: the runtime's HttpListener fails to start
/// (ArgumentNullException) and keeps the port when a client connects while it starts, as a polling launcher does.</summary>
public sealed class RemoteControlListener : IDisposable {
	// The app's own link scheme: the product name that also heads the launch's token variable.
	public static readonly string Scheme = RemoteControlLaunch.TokenEnvironmentVariable.Split('_')[0].ToLowerInvariant() + "://";
	public const int MaxBodyBytes = 4096;
	private const int MaxHeadBytes = 8192;
	public static readonly TimeSpan ReplyTimeout = TimeSpan.FromSeconds(60);
	private const string LoginPath = "remote-control/login-submit";

	private readonly TcpListener _listener;
	private readonly byte[] _token;
	private readonly Func<string, Task<string>> _onLink;
	private readonly Func<byte[], int, Task<string>> _onLogin;
	private readonly CancellationTokenSource _stop = new CancellationTokenSource();

	public int Port { get; }

	private RemoteControlListener(RemoteControlLaunch launch, Func<string, Task<string>> onLink, Func<byte[], int, Task<string>> onLogin) {
		this.Port = launch.Port;
		_token = Encoding.ASCII.GetBytes(launch.Token);
		_onLink = onLink ?? throw new ArgumentNullException(nameof(onLink));
		_onLogin = onLogin;
		_listener = new TcpListener(IPAddress.Loopback, launch.Port);
	}

	public static RemoteControlListener Start(string[] arguments, Func<string, Task<string>> onLink, Func<byte[], int, Task<string>> onLogin) {
		var launch = RemoteControlLaunch.Parse(arguments) ?? throw new ArgumentException("Not a remote control launch.");
		var listener = new RemoteControlListener(launch, onLink, onLogin);
		listener._listener.Start();
		Task.Run(listener.Serve);
		return listener;
	}

	private async Task Serve() {
		while (!_stop.IsCancellationRequested) {
			TcpClient client;
			try {
				client = await _listener.AcceptTcpClientAsync(_stop.Token);
			} catch (Exception) when (_stop.IsCancellationRequested) {
				return;
			} catch (SocketException) {
				return;
			} catch (ObjectDisposedException) {
				return;
			}
			using (client) {
				try {
					await this.Answer(client.GetStream(), (IPEndPoint)client.Client.RemoteEndPoint);
				} catch (Exception) { }
			}
		}
	}

	private async Task Answer(NetworkStream stream, IPEndPoint remote) {
		using var reading = CancellationTokenSource.CreateLinkedTokenSource(_stop.Token);
		reading.CancelAfter(ReplyTimeout);
		var head = new byte[MaxHeadBytes];
		byte[] body = null;
		try {
			int count = 0, end;
			while ((end = head.AsSpan(0, count).IndexOf("\r\n\r\n"u8)) < 0) {
				int read = count < head.Length ? await stream.ReadAsync(head.AsMemory(count), reading.Token) : 0;
				if (read == 0) { return; }
				count += read;
			}
			var lines = Encoding.ASCII.GetString(head, 0, end).Split("\r\n");
			var request = lines[0].Split(' ');
			if (!IPAddress.IsLoopback(remote.Address) || !this.Authorized(Header(lines, "Authorization"))) {
				await Reply(stream, 401, "[REMOTE] refused: the launch token is missing or wrong");
				return;
			}
			if (request[0] != "GET" && request[0] != "POST") {
				await Reply(stream, 405, "[REMOTE] refused: GET or POST only");
				return;
			}
			string path = request.Length > 1 ? request[1].TrimStart('/') : "";
			long length = long.TryParse(Header(lines, "Content-Length"), out long announced) ? announced : 0;
			if (request[0] == "POST" && length > 0) {
				if (length > MaxBodyBytes) {
					await Reply(stream, 413, "[REMOTE] refused: the body is over " + MaxBodyBytes + " bytes");
					return;
				}
				body = new byte[length];
				int early = Math.Min(count - end - 4, body.Length);
				Array.Copy(head, end + 4, body, 0, early);
				await stream.ReadExactlyAsync(body.AsMemory(early), reading.Token);
			}
			Task<string> reply = _onLogin != null && body != null && string.Equals(path, LoginPath, StringComparison.OrdinalIgnoreCase)
				? _onLogin(body, body.Length)
				: _onLink(Scheme + path);
			var finished = await Task.WhenAny(reply, Task.Delay(ReplyTimeout, _stop.Token));
			if (finished != reply) {
				await Reply(stream, 504, "[REMOTE] no answer in time");
			} else if (reply.IsCanceled) {
				await Reply(stream, 503, "[REMOTE] the app is closing");
			} else if (reply.IsFaulted) {
				await Reply(stream, 500, "[REMOTE] remote control dispatch failed");
			} else {
				await Reply(stream, 200, reply.Result ?? "");
			}
		} finally {
			Array.Clear(head, 0, head.Length);
			if (body != null) { Array.Clear(body, 0, body.Length); }
		}
	}

	private static string Header(string[] lines, string name) {
		foreach (var line in lines) {
			int colon = line.IndexOf(':');
			if (colon > 0 && string.Equals(line.Substring(0, colon).Trim(), name, StringComparison.OrdinalIgnoreCase)) { return line.Substring(colon + 1).Trim(); }
		}
		return null;
	}

	private bool Authorized(string header) {
		const string bearer = "Bearer ";
		if (header == null || !header.StartsWith(bearer, StringComparison.Ordinal)) { return false; }
		return CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(header.Substring(bearer.Length).Trim()), _token);
	}

	private static async Task Reply(Stream stream, int status, string text) {
		var bytes = Encoding.UTF8.GetBytes(text);
		string type = text.StartsWith("{", StringComparison.Ordinal) ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
		await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " " + (HttpStatusCode)status + "\r\nContent-Type: " + type
			+ "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n"));
		await stream.WriteAsync(bytes);
	}

	public void Dispose() {
		if (_stop.IsCancellationRequested) { return; }
		_stop.Cancel();
		_listener.Stop();
	}
}
