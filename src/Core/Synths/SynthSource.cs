using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Json;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths;

//
// The provenance record of one synth file - the facts the public catalog serves as attribution
// ([docs/architecture/sfsamples.md](../../../docs/architecture/sfsamples.md)) and the
// publish-time gate enforces.
//
// Keyed by FILE NAME, the way the catalog is: every instrument in the set is catalog content and
// more than one rides a multi-sample file. It mirrors the sources.json schema.
//
public sealed class SynthSource : TransientObject, IAmLicensed, IMightBeOwned, IOwned, ISoftDelete, IHaveRecordedGrants
{
	//
	// Path of the ledger, relative to the app's assets directory.
	//
	public static string LedgerResourcePath => Path.Combine("synths", "sources.json");

	//
	// The file the entry describes - a simple name, the catalog's key.
	//
	public string FileName { get; set; } = "";

	//
	// A display title; the file name stands in when it is blank.
	//
	public string Title { get; set; } = "";

	//
	// Who made it - whatever the source page credits. Free text: several authors, no stable ids.
	//
	public string Author { get; set; }

	//
	// The page the file was obtained from.
	//
	public string SourceUrl { get; set; }

	//
	// The license, as the pipeline reads it off the source page. `None` is no known terms: such an
	// entry is `Legacy` or a recorded derivative.
	//
	public License License { get; set; }

	//
	// The terms themselves, by url.
	//
	public string LicenseUrl { get; set; }

	//
	// Verbatim attribution preceding the license text on the source page; required iff the
	// license requires attribution.
	//
	public string Attribution { get; set; }

	//
	// Tracking / publish decision.
	//
	public SynthSourceStatus Status { get; set; }

	//
	// The attribution the catalog serves for this file.
	//
	string IAmLicensed.AttributionLine => Attribution;

	//
	// The grants sources.json records, which are the license's grants when none are recorded.
	//
	LicenseGrant IHaveRecordedGrants.RecordedGrants => Grants is null ? LicenseGrants.Of(License) : Grants.Aggregate(LicenseGrant.None, (all, grant) => all | grant);

	//
	// A ledger entry has no owner and is never soft-deleted.
	//
	string IMightBeOwned.UserId => null;

	/// <summary>
	/// The setter discards the value, so soft-deleting a ledger entry has no effect and the getter
	/// stays null.
	/// </summary>
	DateTime? ISoftDelete.DeletedAt
	{
		get => null;
		set { }
	}

	//
	// sha256 of the served bytes.
	//
	public string Sha256 { get; set; } = "";

	//
	// Retrieval timestamp, UTC.
	//
	public DateTime? DownloadedAt { get; set; }

	//
	// For a derivative: the source file it is carved from.
	//
	public string DerivedFrom { get; set; }

	//
	// For a derivative: what was done to derive it.
	//
	public string Transformation { get; set; }

	//
	// The license's own terms. Present only for a `custom` license; absent for a known name,
	// whose grants are known whole.
	//
	public List<LicenseGrant> Grants { get; set; }

	/// <summary>
	/// A ledger entry is built by the JSON reader with no context; the base receives null.
	/// </summary>
	public SynthSource() : base(null)
	{
	}

	/// <summary>
	/// A blank or whitespace title falls back to the file name, so the catalog always shows some
	/// label.
	/// </summary>
	public override string ToString() => !string.IsNullOrWhiteSpace(Title) ? Title : FileName;

	//
	// Every problem with one entry. Empty is a valid entry.
	//
	public List <string>Validate()
	{
		// Every failing check adds its own message, so one entry can report several problems at
		// once.
		var errors = new List<string>();
		// A path separator, "." or ".." would let the name reach outside the synths directory;
		// only a bare file name can key the catalog.
		if (string.IsNullOrWhiteSpace(FileName) || FileName.IndexOfAny(new[] { '/', '\\' }) >= 0 || FileName == "." || FileName == "..")
			errors.Add("fileName must be a simple nonempty name");

		// A blocked entry is only checked for its name: its license facts are never served, so
		// they are not checked.
		if (Status == SynthSourceStatus.Blocked)
			return errors;

		// These are the licenses admitted as known terms; Custom and None are judged by the rules
		// below.
		var cleanLicense = License == License.Cc0 || License == License.CcBy || License == License.CcBySa || License == License.Mit || License == License.GeneralUserGs || License == License.PublicDomain;
		if (cleanLicense && (string.IsNullOrWhiteSpace(SourceUrl) || string.IsNullOrWhiteSpace(LicenseUrl)))
			errors.Add("a clean license needs sourceUrl and licenseUrl");
		// The grants come from LicenseExtensions, which may read Grants for a custom license, so a
		// custom license that records attribution needs it too.
		if ((LicenseExtensions.Grants(this) & LicenseGrant.AttributionRequired) != 0 && string.IsNullOrWhiteSpace(Attribution))
			errors.Add("the license requires attribution");
		if (License == License.Custom && string.IsNullOrWhiteSpace(LicenseUrl))
			errors.Add("a custom license needs licenseUrl");
		// A known license's grants are fixed by its name, so recorded grants there would conflict
		// with them.
		if (Grants is not null && License != License.Custom)
			errors.Add("only a custom license records its grants");
		// Unknown terms are allowed only as Legacy, or as a derivative that names both its source
		// and what was done to it.
		if (License == License.None && Status != SynthSourceStatus.Legacy && (string.IsNullOrWhiteSpace(DerivedFrom) || string.IsNullOrWhiteSpace(Transformation)))
			errors.Add("unknown terms require legacy status or a recorded derivative argument");
		if (Status == SynthSourceStatus.Cataloged && !cleanLicense && License != License.Custom && License != License.None)
			errors.Add("the license is outside catalog admission policy");
		// This also catches statuses outside the enum read from JSON; Blocked never gets here
		// because of the early return above.
		if (Status != SynthSourceStatus.Cataloged && Status != SynthSourceStatus.Legacy)
			errors.Add("unrecognized source status");
		return errors;
	}

	//
	// The combined problems of the ledger against the catalog: bad entries, duplicate entries,
	// and cataloged files with no cataloged or legacy entry. Empty is a clean ledger.
	//
	public static List <string>ValidateCatalog(IEnumerable<InstrumentSynthFile> catalog, IReadOnlyList<SynthSource> sources)
	{
		// Each message is prefixed with its file name so that problems from several entries can be
		// told apart.
		var errors = sources.SelectMany(source => source.Validate().Select(error => source.FileName + ": " + error)).ToList();
		// Names are grouped with ordinal comparison, so names that differ only in case count as
		// two entries.
		foreach (var duplicate in sources.GroupBy(s => s.FileName, StringComparer.Ordinal).Where(g => g.Count() > 1))
			errors.Add(duplicate.Key + ": duplicate source entry");
		// A Blocked entry does not count: a cataloged file with only a blocked entry is reported
		// as missing.
		var known = new HashSet<string>(sources.Where(s => s.Status == SynthSourceStatus.Cataloged || s.Status == SynthSourceStatus.Legacy).Select(s => s.FileName), StringComparer.Ordinal);
		// Distinct stops a file name that appears under several catalog instruments from being
		// reported more than once.
		foreach (var fileName in catalog.Select(f => f.FileName).Distinct(StringComparer.Ordinal))
			if (!known.Contains(fileName))
				errors.Add(fileName + ": cataloged file has no admitted source entry");
		return errors;
	}

	//
	// The whole ledger, parsed - what a pipeline stage reads first; a missing ledger stops there.
	//
	public static List <SynthSource>Ledger(
		IZContext context )
	{
		// A null text means the asset is absent; the pipeline is meant to stop here rather than
		// run on an empty ledger.
		var text = context.App.Storage.Assets.GetResourceText(LedgerResourcePath)
			?? throw new FileNotFoundException("The synth ledger is missing", LedgerResourcePath);
		return ZJson.DeserializeObject<List<SynthSource>>(context, text);
	}

	//
	// The terms a file is served under: an account's upload carries its own; any other file
	// takes the non-blocked ledger entry of the same file name, or stays as it is when there
	// is none.
	//
	public static IAmLicensed TermsOf(IReadOnlyList<SynthSource> ledger, InstrumentSynthFile file) =>
		file.UserId is not null ? file
		: ledger.FirstOrDefault(s => s.Status != SynthSourceStatus.Blocked && s.FileName == file.FileName) as IAmLicensed ?? file;

	//
	// Copies the ledger entry's license and trimmed attribution onto a file. Returns whether a
	// stamp was applied.
	//
	public static bool Stamp(IReadOnlyList<SynthSource> ledger, InstrumentSynthFile file)
	{
		// The cast is null when the file is an upload or has no ledger entry, so those files are
		// never stamped.
		var entry = TermsOf(ledger, file) as SynthSource;
		if (entry is null) return false;
		// Blank attribution is stored as null, so an empty and a whitespace attribution compare
		// equal to a file that has none.
		var attribution = string.IsNullOrWhiteSpace(entry.Attribution) ? null : entry.Attribution!.Trim();
		// Returning false when nothing changed lets callers skip writing files that are already
		// current.
		if (file.License == entry.License && file.AttributionLine == attribution) return false;
		file.License = entry.License;
		file.AttributionLine = attribution;
		return true;
	}
}
