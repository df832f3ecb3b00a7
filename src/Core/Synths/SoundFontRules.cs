/*
 * Holds the shared checks and id rules for saving SoundFonts. Validate checks a SoundFontInput in
 * a fixed order: name, operation id, visibility and zone count first. It then checks each zone's
 * single source, validates preset zones through SynthRules and sampled zones through
 * ValidateSampledZones, and finally checks velocity and generator ranges. It throws
 * ArgumentException at the first failure. ValidateSamples compares zones against loaded sample
 * records and a decoded-audio budget. Other members derive ids and names from SHA-256 hex digests,
 * and Digest hashes a zone list for the preview's INFO comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Synths;

/// <summary>
/// Validation, ids and limits shared by SoundFont commands.
/// </summary>
public static class SoundFontRules
{
    public const int MaxZones = 65534;

    public const int MaxAttributionLength = 1024;

    public const string StorageAvailable = "Available";
    public const string StorageUnavailable = "Unavailable";
    public const string StorageNotConfigured = "Sound storage is not configured on this server";

    public const int MaxCatalogFiles = 2048;

    public const string VisibilityNote =
        "Private keeps your sound out of lists and searches; anyone who has its address can "
        + "download it. Your raw samples are never published, only the sound you build from them.";

    /// <summary>
    /// 64 MiB, which is 67,108,864 bytes, or 33,554,432 frames at the two bytes per frame that
    /// ValidateSamples counts.
    /// </summary>
    public const long MaxDecodedSampleBytes = 64L * 1024 * 1024;

    public const int MaxCoarseTune = 120;

    public const int MaxFineTune = 99;

    /// <summary>
    /// Only files with no owner and a non-empty id are added. An id already in the library is kept,
    /// so the first label wins. Labels read "Category: Name (FileName)".
    /// </summary>
    public static void AddCatalogFiles(
        IDictionary<string, string> library, IEnumerable<InstrumentSynthFile> files)
    {
        foreach (var file in files)
        {
            if (file.UserId == null && !string.IsNullOrEmpty(file.Id) && !library.ContainsKey(file.Id!))
            {
                library[file.Id!] = file.InstrumentCategory + ": " + file.Name + " (" + file.FileName + ")";
            }
        }
    }

    public static void Validate(SoundFontInput input)
    {
        if (input == null) throw new ArgumentNullException(nameof(input));
        // The trimmed name is written back into the input, and a null name becomes empty and then
        // fails the length check.
        input.Name = input.Name?.Trim() ?? "";
        if (input.Name.Length < 1 || input.Name.Length > 128)
        {
            throw new ArgumentException("Name must contain 1–128 characters.");
        }

        if (string.IsNullOrWhiteSpace(input.OperationId) || input.OperationId.Length > 64)
        {
            throw new ArgumentException("A save needs an operation id of at most 64 characters.");
        }

        if (!Enum.IsDefined(typeof(SynthVisibility), input.Visibility))
        {
            throw new ArgumentException("Unknown visibility.");
        }

        if (input.Zones == null || input.Zones.Count < 1 || input.Zones.Count > MaxZones)
        {
            throw new ArgumentException($"A sound needs between 1 and {MaxZones} zones.");
        }

        // Every zone must pass the one-source check before the preset and sampled split below
        // relies on which id is set.
        foreach (var zone in input.Zones)
        {
            var problem = ZoneSourceProblem(zone);
            if (problem != null)
            {
                throw new ArgumentException(problem);
            }
        }

        // ValidateParts runs only when at least one zone has a SourceFileId.
        var presets = input.Zones.Where(z => z.SourceFileId != null).ToList();
        if (presets.Count > 0)
        {
            SynthRules.ValidateParts(presets);
        }

        ValidateSampledZones(input.Zones.Where(z => z.SampleId != null).ToList());

        // Velocity is checked for every zone, preset and sampled alike. The fields are bytes, so
        // only the upper bound and the order need testing.
        foreach (var zone in input.Zones)
        {
            if (zone.VelocityLow > zone.VelocityHigh || zone.VelocityHigh > 127)
            {
                throw new ArgumentException("Velocity ranges must be within 0–127 with the lower value first.");
            }

            var generatorProblem = GeneratorProblem(zone);
            if (generatorProblem != null)
            {
                throw new ArgumentException(generatorProblem);
            }
        }
    }

    /// <summary>The first generator value outside its range, as a message, or null.</summary>
    public static string? GeneratorProblem(ISoundFontZoneGenerators zone)
    {
        // Checks generators in SoundFontZoneGenerator.All order and reports the first one out of
        // range. Unset (null) values are skipped.
        foreach (var generator in SoundFontZoneGenerator.All)
        {
            var value = generator.Get(zone);
            if (value is { } n && (n < generator.Min || n > generator.Max))
            {
                return $"{generator.Label} must be within {generator.Min}–{generator.Max}.";
            }
        }

        return null;
    }

    /// <summary>Whether the preview renders a generator.</summary>
    public static bool WebRenders(ushort generator) =>
        SoundFontZoneGenerator.ById(generator)?.WebRenders
        ?? generator is 43 or 44 or 58 or 51 or 52 or 54
        || generator is >= 33 and <= 38;

    /// <summary>A shipped catalogue sample: no owner, no asset, extracted from a library file.</summary>
    public static bool IsCatalogueSample(SoundFontSample sample) =>
        sample.UserId == null
        && sample.AssetId == null
        && sample.SourceFileId != null
        && sample.SourceSampleIndex.HasValue;

    /// <summary>Catalogue sample identity: the audio digest's leading 40 hex digits.</summary>
    public static string CatalogueSampleId(string pcmSha256Hex, uint sampleRate) =>
        sampleRate == 44100 ? PcmSampleId(pcmSha256Hex) : $"{PcmSampleId(pcmSha256Hex)}-{sampleRate}";

    /// <inheritdoc cref="CatalogueSampleId"/>
    public static string PcmSampleId(string pcmSha256Hex) => "cs-" + pcmSha256Hex[..40];

    /// <summary>
    /// Two bytes for each frame plus 46 extra frames, in long arithmetic, e.g. 1000 frames gives
    /// 2092 bytes.
    /// </summary>
    public static long WrittenSampleBytes(SoundFontSample sample) =>
        (sample.FrameCount + 46L) * 2;

    /// <summary>Every generator column of a stored zone, as its create input.</summary>
    public static SoundFontZoneInput ZoneInput(SoundFontZone z)
    {
        // Copies the named columns here, then SoundFontZoneGenerator.Copy fills in the generator
        // columns.
        var input = new SoundFontZoneInput
        {
            SourceFileId = z.SourceFileId,
            SampleId = z.SampleId,
            KeyLow = z.KeyLow,
            KeyHigh = z.KeyHigh,
            VelocityLow = z.VelocityLow,
            VelocityHigh = z.VelocityHigh,
            Transpose = z.Transpose,
            FineTuneCents = z.FineTuneCents,
            AttenuationDb = z.AttenuationDb,
            DelayMs = z.DelayMs,
            AttackMs = z.AttackMs,
            HoldMs = z.HoldMs,
            DecayMs = z.DecayMs,
            SustainDb = z.SustainDb,
            ReleaseMs = z.ReleaseMs,
            RootKey = z.RootKey,
            LoopStart = z.LoopStart,
            LoopEnd = z.LoopEnd,
            ExtraGenerators = z.ExtraGenerators,
            ExtraModulators = z.ExtraModulators
        };
        SoundFontZoneGenerator.Copy(z, input);
        return input;
    }

    /// <summary>
    /// Whitespace-only ids count as absent. Having both ids or neither gets the same message.
    /// </summary>
    public static string? ZoneSourceProblem(SoundFontZoneInput? zone)
    {
        if (zone == null)
        {
            return "Every zone needs a sound.";
        }

        var preset = !string.IsNullOrWhiteSpace(zone.SourceFileId);
        var sample = !string.IsNullOrWhiteSpace(zone.SampleId);
        return preset == sample
            ? "Each zone plays exactly one sound: a library preset or one of your samples."
            : null;
    }

    /// <summary>Whether a sample is not deleted and is shared or owned by the user.</summary>
    public static bool SampleUsableBy(SoundFontSample? sample, string userId) =>
        sample is { DeletedAt: null } && (sample.UserId == null || sample.UserId == userId);

    /// <summary>
    /// Checks run in this order: the license must be choosable, the credit line must fit the length
    /// limit, and a credit line must be present when the license grants require attribution.
    /// Returns the first message, or null.
    /// </summary>
    public static string? SampleLicenseProblem(License license, string? attributionLine)
    {
        if (!LicenseRules.Choosable.Contains(license))
        {
            return "Choose one of the offered licenses.";
        }

        if (attributionLine != null && attributionLine.Length > MaxAttributionLength)
        {
            return $"A credit line is at most {MaxAttributionLength} characters.";
        }

        var grants = LicenseGrants.Of(license);
        return (grants & LicenseGrant.AttributionRequired) != 0
            && string.IsNullOrWhiteSpace(attributionLine)
            ? "This license requires a credit line."
            : null;
    }

    /// <summary>
    /// Throws on the first bad zone. The decoded generators and modulators are discarded, so those
    /// calls only serve whatever checks decoding performs.
    /// </summary>
    public static void ValidateSampledZones(IReadOnlyList<SoundFontZoneInput> zones)
    {
        foreach (var zone in zones)
        {
            if (zone.KeyLow > zone.KeyHigh || zone.KeyHigh > 127)
            {
                throw new ArgumentException("Zone key ranges must be within 0–127 with the lower key first.");
            }

            // A null root key passes.
            if (zone.RootKey is > 127)
            {
                throw new ArgumentException("A root key must be within 0–127.");
            }

            if (zone.Transpose is < -SoundFontRules.MaxCoarseTune or > SoundFontRules.MaxCoarseTune)
            {
                throw new ArgumentException($"Transpose must be within −{SoundFontRules.MaxCoarseTune}–{SoundFontRules.MaxCoarseTune} semitones.");
            }

            if (zone.FineTuneCents is < -SoundFontRules.MaxFineTune or > SoundFontRules.MaxFineTune)
            {
                throw new ArgumentException($"Fine tune must be within −{SoundFontRules.MaxFineTune}–{SoundFontRules.MaxFineTune} cents.");
            }

            // Loop points must be set together, and the start must be strictly before the end, so
            // 100/100 is rejected.
            if ((zone.LoopStart == null) != (zone.LoopEnd == null)
                || (zone.LoopStart is { } s && zone.LoopEnd is { } e && s >= e))
            {
                throw new ArgumentException("A loop needs a start before its end.");
            }

            // The limit here is 2048, the same as the ExtraGenerators column length.
            if (zone.ExtraGenerators is { Length: > SoundFontRules.MaxCatalogFiles })
            {
                throw new ArgumentException("A zone carries too many extra generators.");
            }

            _ = SoundFontGenerators.Decode(zone.ExtraGenerators);
            if (zone.ExtraModulators is { Length: > 4096 })
            {
                throw new ArgumentException("A zone carries too many modulators.");
            }

            _ = SoundFontModulators.Decode(zone.ExtraModulators);
        }
    }

    /// <summary>
    /// Every sampled zone's sample must be usable by <paramref name="userId"/>, and the
    /// distinct non-catalogue samples may hold at most <see cref="MaxDecodedSampleBytes"/>
    /// of audio.
    /// </summary>
    public static void ValidateSamples(
        IEnumerable<SoundFontZoneInput> zones,
        IReadOnlyDictionary<string, SoundFontSample> samples,
        string userId)
    {
        // Counts two bytes per frame for the first zone using each sample id, skipping catalogue
        // samples.
        long decoded = 0;
        var counted = new HashSet<string>(StringComparer.Ordinal);
        foreach (var zone in zones.Where(z => z.SampleId != null))
        {
            if (!samples.TryGetValue(zone.SampleId!, out var sample) || !SampleUsableBy(sample, userId))
            {
                throw new ArgumentException($"Sample '{zone.SampleId}' is not available.");
            }

            // A loop may end exactly at FrameCount but not past it.
            if (zone.LoopEnd is { } loopEnd && loopEnd > sample.FrameCount)
            {
                throw new ArgumentException($"The loop of '{sample.Name}' ends after the sample ({sample.FrameCount} frames).");
            }

            // A sample shared by several zones counts once.
            if (counted.Add(sample.Id) && !SoundFontRules.IsCatalogueSample(sample))
            {
                decoded += sample.FrameCount * 2L;
            }
        }

        // The budget is checked after the loop, so an unavailable sample or bad loop is reported
        // before the size.
        if (decoded > SoundFontRules.MaxDecodedSampleBytes)
        {
            throw new ArgumentException($"These samples hold more than {SoundFontRules.MaxDecodedSampleBytes / 1024 / 1024} MiB of audio; use fewer or shorter ones.");
        }
    }

    /// <summary>
    /// The first key of <paramref name="category"/>'s required range that none of the
    /// <paramref name="covered"/> ranges includes, or null.
    /// </summary>
    public static int? FirstMissingKey(InstrumentCategory category, IEnumerable<(int Low, int High)> covered)
    {
        // A category without a required band returns null.
        var band = SynthKeyRanges.Required(category);
        if (band == null)
        {
            return null;
        }

        var ranges = covered.ToList();
        // Scans keys in order, e.g. band 21–108 covered by (21,60) and (62,108) returns 61.
        for (int key = band.Value.Item1; key <= band.Value.Item2; key++)
        {
            if (!ranges.Any(r => r.Low <= key && key <= r.High))
            {
                return key;
            }
        }

        return null;
    }

    /// <summary>
    /// Lower-case hex SHA-256 of the zones' JSON, leaving out a null extraModulators field.
    /// </summary>
    public static string Digest(IEnumerable<SoundFontZoneInput> zones)
    {
        // Nulls and defaults are serialised so that any field change alters the hash.
        var json = IZ.Core.Json.ZJson.SerializeObject(
            zones.ToList(), new IZ.Core.Json.ZJsonSerializationOpts { PrettyPrint = false, IgnoreDefaults = false, IgnoreNull = false });
        // Removing this exact text makes a null modulator field hash the same as an absent one. It
        // relies on the serialiser's spelling and on the field not coming first.
        json = json.Replace(",\"extraModulators\":null", "");
        using var sha = SHA256.Create();
        return Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(json)));
    }

    /// <summary>ICOP: a tool credit plus every composing sample's credit line.</summary>
    public static string Copyright(string displayName, IEnumerable<string> attributions)
    {
        var credited = attributions.Where(a => !string.IsNullOrWhiteSpace(a)).ToList();
        // For display name "D" and credits "A" and "B", the result ends "by D; contains A; B".
        // With no credits it ends after the name.
        return "Built with Calrotec by " + displayName
            + (credited.Count == 0 ? "" : "; contains " + string.Join("; ", credited));
    }

    /// <returns>Id, storage key and export display file name for one user's content.</returns>
    public static (string Id, string Key, string FileName) UserFileNames(string userId, string sha256Hex)
    {
        // The id hashes the user id with the content digest, so two users uploading the same
        // content get different ids. The key and file name use only the first 16 digest
        // characters, which the digest must have.
        string digest;
        using (var sha = SHA256.Create())
        {
            digest = Hex(sha.ComputeHash(Encoding.UTF8.GetBytes(userId + "/" + sha256Hex)));
        }

        return ("u-" + digest[..20], "user/" + sha256Hex[..16], "u_" + sha256Hex[..16]);
    }

    /// <summary>Whether a storage key holds user content.</summary>
    public static bool IsUserFileKey(string key) =>
        key.StartsWith("synths/user/", StringComparison.Ordinal)
        || key.StartsWith("synths/u_", StringComparison.Ordinal);

    /// <summary>
    /// Two lower-case hex digits per byte, e.g. {0x0A, 0xFF} gives "0aff".
    /// </summary>
    public static string Hex(byte[] bytes)
    {
        var text = new StringBuilder(bytes.Length * 2);
        foreach (var b in bytes)
        {
            text.Append(b.ToString("x2"));
        }

        return text.ToString();
    }
}
