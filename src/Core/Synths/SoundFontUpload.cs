/*
 * A transient record of one upload's progress: its media kind and state, the sample it yielded,
 * synth and package ids, and a conversion report with its hash, loss count and acceptance flag.
 */
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Synths;

public class SoundFontUpload : TransientObject
{
    public string UploadId { get; set; } = "";

    public WebPageMediaKind Kind { get; set; }

    public WebPageMediaState State { get; set; }

    [ApiFormat]
    public SoundFontSample? Sample { get; set; }

    public List<string> SynthIds { get; set; } = [];

    public string? PackageId { get; set; }

    public string? ConversionReport { get; set; }

    public string? ConversionReportSha256 { get; set; }

    public int ConversionLosses { get; set; }

    public bool AcceptanceRequired { get; set; }
}
