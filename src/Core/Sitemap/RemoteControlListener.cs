namespace Veldetro.Core.Sitemap;

using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>The loopback HTTP surface of a remote-control launch. It listens on 127.0.0.1 at the
/// launch port and serves only requests that carry the launch token (<c>Authorization: Bearer
/// &lt;token&gt;</c>). The request path (<c>/remote-control/&lt;route&gt;?&lt;query&gt;</c> or any page
/// route) goes to the app as a link of its own scheme, and the reply is the app's answer. A POST to
/// <c>/remote-control/login-submit</c> hands its body, the login frame, to the login handler.</summary>
public sealed class RemoteControlListener : IDisposable {
	// The app's own link scheme: the product name that also heads the launch's token variable.
	public static readonly string Scheme = RemoteControlLaunch.TokenEnvironmentVariable.Split('_')[0].ToLowerInvariant() + "://";
	public const int MaxBodyBytes = 4096;
	public static readonly TimeSpan ReplyTimeout = TimeSpan.FromSeconds(60);
	private const string LoginPath = "remote-control/login-submit";

	private readonly HttpListener _listener;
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
		_listener = new HttpListener();
		_listener.Prefixes.Add("http://127.0.0.1:" + launch.Port + "/");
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
			HttpListenerContext context;
			try {
				context = await _listener.GetContextAsync();
			} catch (Exception) when (_stop.IsCancellationRequested) {
				return;
			} catch (HttpListenerException) {
				return;
			} catch (ObjectDisposedException) {
				return;
			}
			try {
				await this.Answer(context);
			} catch (Exception) {
				try { context.Response.Abort(); } catch (Exception) { }
			}
		}
	}

	private async Task Answer(HttpListenerContext context) {
		var request = context.Request;
		if (!IPAddress.IsLoopback(request.RemoteEndPoint.Address) || !this.Authorized(request.Headers["Authorization"])) {
			await Reply(context.Response, 401, "[REMOTE] refused: the launch token is missing or wrong");
			return;
		}
		if (request.HttpMethod != "GET" && request.HttpMethod != "POST") {
			await Reply(context.Response, 405, "[REMOTE] refused: GET or POST only");
			return;
		}
		string path = request.RawUrl.TrimStart('/');
		byte[] body = null;
		int count = 0;
		try {
			if (request.HttpMethod == "POST" && request.HasEntityBody) {
				(body, count) = await ReadBody(request.InputStream);
				if (body == null) {
					await Reply(context.Response, 413, "[REMOTE] refused: the body is over " + MaxBodyBytes + " bytes");
					return;
				}
			}
			Task<string> reply = _onLogin != null && body != null && string.Equals(path, LoginPath, StringComparison.OrdinalIgnoreCase)
				? _onLogin(body, count)
				: _onLink(Scheme + path);
			var finished = await Task.WhenAny(reply, Task.Delay(ReplyTimeout, _stop.Token));
			if (finished != reply) {
				await Reply(context.Response, 504, "[REMOTE] no answer in time");
			} else if (reply.IsCanceled) {
				await Reply(context.Response, 503, "[REMOTE] the app is closing");
			} else if (reply.IsFaulted) {
				await Reply(context.Response, 500, "[REMOTE] remote control dispatch failed");
			} else {
				await Reply(context.Response, 200, reply.Result ?? "");
			}
		} finally {
			if (body != null) { Array.Clear(body, 0, body.Length); }
		}
	}

	private bool Authorized(string header) {
		const string bearer = "Bearer ";
		if (header == null || !header.StartsWith(bearer, StringComparison.Ordinal)) { return false; }
		return CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(header.Substring(bearer.Length).Trim()), _token);
	}

	private static async Task<(byte[], int)> ReadBody(Stream input) {
		var buffer = new byte[MaxBodyBytes + 1];
		int count = 0;
		int read;
		while (count < buffer.Length && (read = await input.ReadAsync(buffer, count, buffer.Length - count)) > 0) {
			count += read;
		}
		if (count > MaxBodyBytes) {
			Array.Clear(buffer, 0, buffer.Length);
			return (null, 0);
		}
		return (buffer, count);
	}

	private static async Task Reply(HttpListenerResponse response, int status, string text) {
		var bytes = Encoding.UTF8.GetBytes(text);
		response.StatusCode = status;
		response.ContentType = text.StartsWith("{", StringComparison.Ordinal) ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		await response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
		response.Close();
	}

	public void Dispose() {
		if (_stop.IsCancellationRequested) { return; }
		_stop.Cancel();
		try { _listener.Stop(); } catch (ObjectDisposedException) { }
		_listener.Close();
	}
}
