using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;

namespace Veldetro.Core.Synths
{
	//
	// The account-side record of one upload: the account's relationship to the SHARED
	// synth, nothing of its own. One row per account/synth pair, and an account's uploads
	// are listed by creation time.
	//
	[Table ("SynthUploads" )]
	[ApiIndex (new [] {nameof (SynthId), nameof (UserId)}, IsUnique = true )]
	[ApiIndex (new [] {nameof (UserId), nameof (DeletedAt), nameof (CreatedAt), nameof (Id)} )]
	public class SynthUpload : ModelId
	{
		// Id and context start as null and are filled in by the data layer.
		public SynthUpload() : base(null, null)
		{
		}

		//
		// The synth this upload carries.
		//
		[MaxLength (128 )]
		[ForeignKey (nameof (Synth ) )]
		public string SynthId { get; set; }
		// Navigation for SynthId; the unique index on SynthId and UserId allows at most one row
		// per account and synth.
		public InstrumentSynthesizer Synth { get; set; }

		// Resolve the synth this upload carries. An upload always carries one.
		[ApiFormat (null, nameof (IZContext.Me ) )]
		public Task <InstrumentSynthesizer>GetSynth() => ResolveLocalId<InstrumentSynthesizer>(nameof (Synth ) ).Required();

		// Width 255 matches the user key; both fields are hidden from API output.
		[MaxLength (255 )]
		[ForeignKey (nameof (User ) )]
		[OutputIgnore]
		public string UserId { get; set; }

		// Left out of output so an upload's listing never exposes the account behind it.
		[OutputIgnore]
		public TuneUser User { get; set; }

		//
		// The served asset of the upload.
		//
		[MaxLength (128 )]
		[ForeignKey (nameof (Asset ) )]
		public string AssetId { get; set; }

		// Hidden from output; clients reach the bytes through the asset's key.
		[OutputIgnore]
		public SynthAsset Asset { get; set; }

		// Sorted by the UserId, DeletedAt, CreatedAt, Id index; Id breaks ties between rows
		// created at the same time.
		public DateTime CreatedAt { get; set; }

		//
		// Soft removal: the row is kept and stamped.
		//
		public DateTime? DeletedAt { get; set; }
	}
}
