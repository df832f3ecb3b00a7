/*
 * Keeps the next-up picks for one attempt at a time, loaded in the background and accepted only
 * while a version counter still matches the value the read took. Load starts a fresh read when the
 * attempt changes and then polls until that read ends. Close and Reset bump the counter, so any
 * read still in flight is ignored. For shares one instance per client context and resets it
 * whenever the signed-in identity changes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Engagement;
using IZ.Core.Utils;

namespace Veldetro.Client
{
	/// <summary>Next-up picks for the completion card, fetched in the background
	/// for one attempt at a time. The lead pick can be claimed to open once.</summary>
	public sealed class AttemptRecommendationClient
	{
		public static AttemptRecommendationClient For(TuneClientContext client)
		{
			// The factory runs only on the first call for a given context; later calls return the
			// same instance.
			return Owners.GetValue(client, c =>
			{
				var owner = new AttemptRecommendationClient(() =>
					new AccountCardClient(c).RequestNext());
				c.IdentityStore.OnUserIdentityChanged += (_, _) => owner.Reset();
				return owner;
			});
		}

		public AttemptRecommendationClient(
			System.Func<ZTask<IReadOnlyList<Recommendation>>> load)
		{
			_load = load;
		}

		public event System.Action Changed;
		public IReadOnlyList<Recommendation> Picks { get; private set; }
			= System.Array.Empty<Recommendation>();
		public Recommendation Pick => Picks.Count == 0 ? null : Picks[0];
		public bool Loading { get; private set; }
		public string Error { get; private set; }
		public bool Closed { get; private set; }

		public async ZTask<IReadOnlyList<Recommendation>> Load(string attempt)
		{
			if (this._attempt != attempt)
			{
				// Drop the previous completion set so a lead card cannot open
				// the prior attempt.
				Reset();
				this._attempt = attempt;
				// Read bumps _version before its first await, so the version captured below is the
				// one this read owns.
				Read().Forget();
			}
			// Waits in 10 ms steps; a Close, Reset or newer Load bumps the version, which ends the
			// wait with an empty result.
			var version = this._version;
			while (Loading && version == this._version) await ZTask.Delay(10);
			return version == this._version && !Closed ? Picks : System.Array.Empty<Recommendation>();
		}

		public ZTask Retry() =>
			Error == null || Loading || Closed ? ZTask.CompletedTask : Read();

		private async ZTask Read()
		{
			// Picks, errors and the final Loading=false apply only if no later read, Close or
			// Reset has bumped the version since.
			var version = ++this._version;
			Loading = true;
			Error = null;
			Changed?.Invoke();
			try
			{
				var picks = await _load();
				if (version == this._version && !Closed) Picks = picks;
			}
			catch
			{
				if (version == this._version && !Closed)
					Error = "Next up could not load. Try again or keep playing.";
			}
			finally
			{
				if (version == this._version)
				{
					Loading = false;
					Changed?.Invoke();
				}
			}
		}

		public Recommendation ClaimOpen()
		{
			// The lead pick opens at most once per attempt, because only Reset clears _opened.
			if (this._opened || Closed || Pick == null) return null;
			this._opened = true;
			return Pick;
		}

		public void Close()
		{
			// Bumping the version orphans any in-flight read, so its picks or error are dropped.
			++this._version;
			Loading = false;
			Closed = true;
			Picks = System.Array.Empty<Recommendation>();
			Changed?.Invoke();
		}

		private void Reset()
		{
			Close();
			this._attempt = null;
			this._opened = false;
			// Close leaves Closed true; clearing it here lets the next Load read again.
			Closed = false;
			Error = null;
		}

		private static readonly ConditionalWeakTable<TuneClientContext,
				AttemptRecommendationClient> Owners = new ConditionalWeakTable<TuneClientContext, AttemptRecommendationClient>();
		private readonly System.Func<ZTask<IReadOnlyList<Recommendation>>> _load;
		private int _version;
		private string _attempt;
		private bool _opened;
	}
}
