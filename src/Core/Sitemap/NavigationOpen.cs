namespace Veldetro.Core.Sitemap;

using System;
using System.Threading;
using System.Threading.Tasks;

/// <summary>The navigation slot of the flow: the URL last opened and when, so that the same URL asked
/// again within a short time is reported as a duplicate instead of opened twice.</summary>
public sealed class NavigationOpen {
	public string Url { get; private set; }
	public float StartedAt { get; private set; } = float.NegativeInfinity;

	public Task Open(string url, float now, float duplicateSeconds, Func<Task> open, Action onDuplicate) {
		if (url == this.Url && now - this.StartedAt < duplicateSeconds) {
			onDuplicate?.Invoke();
			return Task.CompletedTask;
		}
		this.Url = url;
		this.StartedAt = now;
		return open();
	}

	/// <summary>Runs the handling, then the selection, unless the navigation was cancelled meanwhile.</summary>
	public static async Task SelectAfter(Func<Task> handle, CancellationToken cancellation, Action select) {
		await handle();
		cancellation.ThrowIfCancellationRequested();
		select();
	}
}
