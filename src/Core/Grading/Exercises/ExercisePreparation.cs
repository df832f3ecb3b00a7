/*
 * Defines the server-side record of a prepared exercise round and the client's response to it.
 * ExercisePreparation is written and read as JSON, capped at 65536 characters and limited to 1 to
 * 20 distinct targets. ExerciseResponse is parsed, checked against a preparation by
 * ValidateAgainst, and reduced by NormalizeDigest to a lowercase hex SHA-256 string used to
 * recognise retried submissions. ParseSeed pulls one positive seed out of a query string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Data;
using IZ.Core.Json;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Skills.Levels;

namespace Veldetro.Core.Grading.Exercises;

/// <summary>
/// Server-owned preparation for an exercise round. The server re-renders the
/// same round from ScorePart + Seed + TargetIds and derives every grade.
/// </summary>
public class ExercisePreparation : TransientObject
{
    public const int CurrentVersion = 1;

    public int Version { get; set; } = CurrentVersion;
    public ExerciseKind Kind { get; set; }
    public string ScoreId { get; set; } = "";
    public string ScorePartId { get; set; } = "";
    public string StageId { get; set; } = "";
    public int StageVersion { get; set; } = 1;
    public int Seed { get; set; }
    public List<string> TargetIds { get; set; } = new();
    public long BeatStart { get; set; }
    /// <summary>
    /// A BeatStop of long.MaxValue leaves the range open at the top, as BuildPreparation does when
    /// no beats were found.
    /// </summary>
    public long BeatStop { get; set; } = long.MaxValue;
    public int TempoBpm { get; set; }
    public SkillLevel Skill { get; set; }
    /// <summary>
    /// Measured reads and writes this integer through a cast, so setting either one changes both.
    /// </summary>
    public int MeasuredVal { get; set; }

    [NotMapped, OutputIgnore, InputIgnore]
    public GradedDimensions Measured {
        get => (GradedDimensions)MeasuredVal;
        set => MeasuredVal = (int)value;
    }

    public ClefSign? Clef { get; set; }
    public string KeyName { get; set; }
    public bool WorkedExample { get; set; } = true;

    /// <summary>
    /// The definition is looked up from Kind on every read and can be null, which callers check
    /// before using its Domain.
    /// </summary>
    public ExerciseDefinition Definition => ExerciseDefinition.ForKind(Kind);

    /// <summary>
    /// An oversized preparation throws here rather than being written, using the same cap that
    /// Parse enforces on reading.
    /// </summary>
    public static string Serialize(ExercisePreparation preparation)
    {
        var json = ZJson.SerializeObject(preparation);
        if (json.Length > 65536)
            throw new ArgumentException($"Exercise preparation exceeds {65536} bytes");
        return json;
    }

    /// <summary>
    /// Parse checks, in order: non-blank text, the size cap, a successful deserialize, a Kind other
    /// than None, and 1 to 20 targets with no ordinal duplicates. Version is not checked.
    /// </summary>
    public static ExercisePreparation Parse(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
            throw new ArgumentException("Missing exercise preparation");
        if (json.Length > 65536)
            throw new ArgumentException($"Exercise preparation exceeds {65536} bytes");
        var preparation = ZJson.DeserializeObject<ExercisePreparation>(json)
            ?? throw new ArgumentException("Malformed exercise preparation");
        if (preparation.Kind == ExerciseKind.None)
            throw new ArgumentException("Exercise preparation has no kind");
        if (preparation.TargetIds == null || preparation.TargetIds.Count == 0)
            throw new ArgumentException("Exercise preparation has no targets");
        if (preparation.TargetIds.Count > 20)
            throw new ArgumentException($"Exercise preparation has more than {20} targets");
        if (preparation.TargetIds.Distinct(StringComparer.Ordinal).Count() != preparation.TargetIds.Count)
            throw new ArgumentException("Exercise preparation has duplicate targets");
        return preparation;
    }

    /// <summary>
    /// For example, "x?a=1&amp;seed=42" gives 42. No seed gives null. "seed=0", "seed=+3",
    /// "seed=1=2", a value that overflows int, or a second seed pair all give null, because
    /// NumberStyles.None rejects signs and any failed pair returns at once.
    /// </summary>
    public static int? ParseSeed(string query)
    {
        if (string.IsNullOrEmpty(query) || query.Length > 2048) return null;
        int? seed = null;
        var found = false;
        // Only text after the first '?' is scanned. A query without '?' is scanned whole.
        var source = query.IndexOf('?') >= 0 ? query[(query.IndexOf('?') + 1)..] : query;
        foreach (var pair in source.Split('&')) {
            var part = pair.Split('=');
            if (part[0] != "seed") continue;
            if (found || part.Length != 2 || !int.TryParse(part[1],
                    NumberStyles.None, CultureInfo.InvariantCulture, out var value)
                || value <= 0)
                return null;
            found = true;
            seed = value;
        }
        return seed;
    }
}

/// <summary>
/// Holds one answer per prepared target. ValidateAgainst requires each TargetId to be prepared,
/// unique and non-blank.
/// </summary>
public class ExerciseAnswer : TransientObject
{
    public string TargetId { get; set; } = "";
    public string FirstSpelling { get; set; }
    public string CorrectedSpelling { get; set; }
    public double FirstAnswerAtSeconds { get; set; }
    public bool Assisted { get; set; }
}

public class ExerciseResponse : TransientObject
{
    public string ClientAttemptId { get; set; } = "";
    public ExerciseKind Kind { get; set; }
    public List<ExerciseAnswer> Answers { get; set; } = new();
    public double ActiveSeconds { get; set; }
    public List<double> Taps { get; set; } = new();
    public bool TimingMeasured { get; set; }
    public bool Interrupted { get; set; }

    /// <summary>
    /// Parse only limits size and rejects blank or malformed JSON. All content rules live in
    /// ValidateAgainst.
    /// </summary>
    public static ExerciseResponse Parse(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
            throw new ArgumentException("Missing exercise response");
        if (json.Length > 65536)
            throw new ArgumentException($"Exercise response exceeds {65536} bytes");
        return ZJson.DeserializeObject<ExerciseResponse>(json)
            ?? throw new ArgumentException("Malformed exercise response");
    }

    /// <summary>Semantic request digest.</summary>
    public static string NormalizeDigest(ExerciseResponse response)
    {
        // Answers are sorted by TargetId, so their order does not change the digest. Spellings are
        // trimmed, and times are rounded to three decimals: 1.23456 becomes "1.235" and 2.0
        // becomes "2".
        var answers = (response.Answers ?? new()).OrderBy(a => a.TargetId,
                StringComparer.Ordinal)
            .Select(a => string.Join("|", a.TargetId ?? "",
                (a.FirstSpelling ?? "").Trim(), (a.CorrectedSpelling ?? "").Trim(),
                a.FirstAnswerAtSeconds.ToString("0.###", CultureInfo.InvariantCulture),
                a.Assisted ? "1" : "0"));
        IEnumerable<string> lines = new[] { ((int)response.Kind).ToString(CultureInfo.InvariantCulture),
            (response.ClientAttemptId ?? "").Trim(),
            response.ActiveSeconds.ToString("0.###", CultureInfo.InvariantCulture) };
        lines = lines.Concat(answers);
        // Taps and their two flags join the digest only for rhythm rounds, after a literal "taps"
        // line. The taps keep their sent order.
        if (response.Kind == ExerciseKind.RhythmTraining) {
            var taps = (response.Taps ?? new()).Select(t => t.ToString("0.###",
                CultureInfo.InvariantCulture));
            lines = lines.Concat(new[] { "taps",
                response.TimingMeasured ? "1" : "0",
                response.Interrupted ? "1" : "0" }).Concat(taps);
        }
        var text = string.Join("\n", lines);
        using var sha = SHA256.Create();
        var bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
        var builder = new StringBuilder(bytes.Length * 2);
        // Each byte becomes two lowercase hex digits, giving 64 characters for SHA-256.
        foreach (var b in bytes) builder.Append(b.ToString("x2", CultureInfo.InvariantCulture));
        return builder.ToString();
    }

    /// <summary>
    /// Throws on the first broken rule, so a response that passes is known to be well formed.
    /// ExerciseFinish.Complete relies on this before it grades anything.
    /// </summary>
    public void ValidateAgainst(ExercisePreparation preparation)
    {
        if (Kind != preparation.Kind)
            throw new ArgumentException("Exercise response kind does not match preparation");
        if (string.IsNullOrWhiteSpace(ClientAttemptId))
            throw new ArgumentException("Exercise response requires ClientAttemptId");
        if (ClientAttemptId.Length > 64)
            throw new ArgumentException("ClientAttemptId is too long");
        if (double.IsNaN(ActiveSeconds) || double.IsInfinity(ActiveSeconds)
            || ActiveSeconds <= 0)
            throw new ArgumentException("Active duration must be a finite positive number");
        if (ActiveSeconds > 600)
            throw new ArgumentException($"Active duration exceeds {600} seconds");
        if (Answers == null || Answers.Count == 0)
            throw new ArgumentException("Exercise response has no answers");
        // The matching count, the membership check and the repeat check together mean the answers
        // cover each prepared target exactly once.
        if (Answers.Count != preparation.TargetIds.Count)
            throw new ArgumentException("Exercise response count does not match prepared targets");
        var prepared = new HashSet<string>(preparation.TargetIds, StringComparer.Ordinal);
        var seen = new HashSet<string>(StringComparer.Ordinal);
        // Starting at -1 lets the first answer be at 0. Equal timestamps in a row are allowed.
        var previous = -1.0;
        foreach (var answer in Answers) {
            if (string.IsNullOrWhiteSpace(answer.TargetId)
                || !prepared.Contains(answer.TargetId))
                throw new ArgumentException("Exercise response names a target that was not prepared");
            if (!seen.Add(answer.TargetId))
                throw new ArgumentException("Exercise response repeats a target");
            if (double.IsNaN(answer.FirstAnswerAtSeconds)
                || double.IsInfinity(answer.FirstAnswerAtSeconds)
                || answer.FirstAnswerAtSeconds < 0)
                throw new ArgumentException("Answer timestamps must be finite and non-negative");
            if (answer.FirstAnswerAtSeconds < previous)
                throw new ArgumentException("Answer timestamps must be non-decreasing");
            previous = answer.FirstAnswerAtSeconds;
            // A 1 ms tolerance applies: with ActiveSeconds 30, an answer at 30.0005 passes and one
            // at 30.002 fails.
            if (answer.FirstAnswerAtSeconds > ActiveSeconds + 0.001)
                throw new ArgumentException("Answer timestamp exceeds active duration");
        }
        // Taps are checked only for rhythm rounds. For other kinds they are ignored here, just as
        // the digest ignores them.
        if (preparation.Kind != ExerciseKind.RhythmTraining) return;
        var taps = Taps ?? new();
        if (taps.Count > 128)
            throw new ArgumentException("Rhythm response has more than 128 taps");
        var lastTap = -1.0;
        foreach (var tap in taps) {
            // A tap may come up to 0.12 s before time zero, but no earlier. At most 128 taps are
            // accepted, in non-decreasing order.
            if (double.IsNaN(tap) || double.IsInfinity(tap)
                || tap < -0.12)
                throw new ArgumentException("Rhythm taps must be finite and within the first-onset timing window");
            if (tap < lastTap)
                throw new ArgumentException("Rhythm taps must be non-decreasing");
            if (tap > ActiveSeconds + 0.001)
                throw new ArgumentException("Rhythm tap exceeds active duration");
            lastTap = tap;
        }
    }
}
