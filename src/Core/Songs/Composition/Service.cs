/*
 * Decides the outcome of one save request from a snapshot that holds the request fields plus facts
 * the caller has already looked up: the existing record, ownership counts and recent save
 * activity. Decide runs its checks in a fixed order, returns the first outcome that applies, and
 * returns Saved with the next revision only when every check passes. It reads and writes nothing
 * itself.
 */
using System.Text;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Composition
{
	/// <summary>
	/// ExpectedRevision through RealUser come from the request. IsNew and the fields after it must
	/// be filled in by the caller before Decide runs.
	/// </summary>
	public sealed class CompositionSaveInput
	{
		public uint? ExpectedRevision { get; set; }
		public string SaveId { get; set; } = "";
		public string Title { get; set; }
		public string Hash { get; set; } = "";
		public string EventsJson { get; set; } = "";
		public bool Finalize { get; set; }
		public bool RealUser { get; set; }
		public bool IsNew { get; set; }
		public uint? ExistingRevision { get; set; }
		public bool ExistingSaveIdMatches { get; set; }
		public string ExistingHash { get; set; }
		public bool ExistingFinalized { get; set; }
		public int OwnedDrafts { get; set; }
		public int OwnedSaved { get; set; }
		public int AddressDrafts { get; set; }
		public int RecentSaves { get; set; }
	}

	public sealed class CompositionSaveOutcome
	{
		public CompositionSaveKind Kind { get; set; }
		public uint Revision { get; set; }
		public string Reason { get; set; }
	}

	public static class CompositionDecision
	{
		public static CompositionSaveOutcome Decide(CompositionSaveInput input)
		{
			// The size is counted in UTF-8 bytes rather than characters, and a null body counts as
			// empty.
			if (Encoding.UTF8.GetByteCount(input.EventsJson ?? "") > CompositionLimits.MaxBodyBytes)
			{
				return Reject("2 MiB is the limit for one composition.");
			}
			if (string.IsNullOrWhiteSpace(input.SaveId) || input.SaveId.Length > 128)
			{
				return Reject("A bounded save id is required.");
			}
			if (input.Title?.Length > 128)
			{
				return Reject("A title is at most 128 characters.");
			}
			// The checksum is recomputed from the body and compared case-insensitively with the
			// trimmed client hash, so a body that does not match its hash is rejected.
			string hash = CryptographyUtils.ToChecksum(input.EventsJson ?? "");
			if (string.IsNullOrWhiteSpace(input.Hash) || !string.Equals(hash, input.Hash.Trim(), System.StringComparison.OrdinalIgnoreCase))
			{
				return Reject("The composition changed before it was saved.");
			}
			if (input.Finalize)
			{
				// The untrimmed length was checked above, but a finished piece also needs a
				// non-blank title after trimming.
				string title = (input.Title ?? "").Trim();
				if (title.Length == 0 || title.Length > 128)
				{
					return Reject("A saved piece needs a title of at most 128 characters.");
				}
			}
			if (input.Finalize && !input.RealUser)
			{
				// Visitors cannot finish a piece, and the revision they get back is unchanged.
				return new CompositionSaveOutcome { Kind = CompositionSaveKind.SignupRequired, Revision = input.ExistingRevision ?? 0, Reason = "A free account keeps this piece." };
			}
			// A repeated save id counts as a replay only when both the hash and the finalize flag
			// match. It then returns the existing revision without increasing it. Because this
			// check runs before the revision check, retrying a request that already succeeded
			// reports Replay rather than Conflict.
			if (input.ExistingSaveIdMatches)
			{
				return string.Equals(input.ExistingHash ?? "", input.Hash.Trim(), System.StringComparison.OrdinalIgnoreCase) && input.Finalize == input.ExistingFinalized
					? new CompositionSaveOutcome { Kind = CompositionSaveKind.Replay, Revision = input.ExistingRevision ?? 0 }
					: Reject("That save id was already used for a different composition.");
			}
			// This is optimistic concurrency: if the client expected revision 3 but 4 is stored,
			// the result is Conflict carrying 4.
			if (!input.IsNew && input.ExpectedRevision != input.ExistingRevision)
			{
				return new CompositionSaveOutcome { Kind = CompositionSaveKind.Conflict, Revision = input.ExistingRevision ?? 0, Reason = "This piece was saved somewhere else. Reload it and try again." };
			}
			// A new piece cannot claim a revision it expects to replace.
			if (input.IsNew && input.ExpectedRevision != null)
			{
				return new CompositionSaveOutcome { Kind = CompositionSaveKind.Conflict, Reason = "This piece was saved somewhere else. Reload it and try again." };
			}
			if (input.IsNew && OverQuota(input))
			{
				return new CompositionSaveOutcome { Kind = CompositionSaveKind.Quota, Reason = input.RealUser ? "50 saved pieces is the limit for one account." : "3 drafts is the limit before an account." };
			}
			// Only updates are rate limited, while new pieces are bounded by the quota instead.
			// With a limit of 20, the 21st save in the window is refused.
			if (!input.IsNew && input.RecentSaves >= CompositionLimits.MaxSavesPerMinute)
			{
				return Reject("Too many saves in a minute. Wait and try again.");
			}
			// A new piece gets revision 1 (null becomes 0, plus 1), and an existing revision 4
			// becomes 5.
			uint revision = (input.ExistingRevision ?? 0) + 1;
			return new CompositionSaveOutcome { Kind = CompositionSaveKind.Saved, Revision = revision };
		}

		static bool OverQuota(CompositionSaveInput input)
		{
			// For accounts, drafts and saved pieces count together against one limit. Visitors are
			// limited both by their own drafts and by the drafts from their address.
			return input.RealUser
				? input.OwnedDrafts + input.OwnedSaved >= CompositionLimits.SavedCompositions
				: input.OwnedDrafts >= CompositionLimits.VisitorDrafts || input.AddressDrafts >= CompositionLimits.VisitorDrafts;
		}

		static CompositionSaveOutcome Reject(string reason) => new CompositionSaveOutcome { Kind = CompositionSaveKind.Reject, Reason = reason };
	}
}
