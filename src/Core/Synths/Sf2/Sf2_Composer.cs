using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Veldetro.Core.Synths.Sf2;

//
// One sample to weave into a composite, with its per-part CONTROLS: either a preset read from a
// file, whose zones are clipped to the part's ranges, or PCM carried by the caller.
//
public sealed class Sf2ComposerPart
{
	// Either the file and preset the source is READ from, or PCM carried by the caller.
	public Sf2File File { get; set; }
	/// <summary>
	/// Preset supplies the zones that are read through File; Zone carries the part's ranges and
	/// controls in both cases.
	/// </summary>
	public Sf2Preset Preset { get; set; }
	public SoundFontZoneInput Zone { get; set; }
	public short[] Pcm { get; set; }
	// The key of a caller-carried sample: it names the sample for stereo linking and, for a
	// lazy reader, for the writer.
	public string SampleId { get; set; }

	//
	// The sample's own facts: its original pitch (the root key when the zone sets none), its
	// pitch correction and its name.
	//
	public byte OriginalPitch { get; set; } = 60;
	/// <summary>
	/// In cents, stored in the sample header.
	/// </summary>
	public sbyte PitchCorrection { get; set; }
	public string SampleName { get; set; } = "Sample";
	// The sample's channel type; unset reads as mono.
	public SoundFontChannel Channel { get; set; }
	// A lazy PCM reader used in place of `Pcm`; `FrameCount` gives its length.
	public Func<short[]> ReadPcm { get; set; }
	/// <summary>
	/// Used as the sample length only when Pcm is null.
	/// </summary>
	public uint FrameCount { get; set; }
	public uint SampleRate { get; set; }
	// The `SampleId` of this part's stereo partner, linked once every zone is built.
	public string LinkedSampleId { get; set; }
}

public static class Sf2Composer
{
	/// <summary>
	/// SoundFont 2 generator ids for the volume envelope and sample modes, read from raw
	/// generators.
	/// </summary>
	private const ushort DelayVolEnv = 33;
	private const ushort AttackVolEnv = 34;
	private const ushort HoldVolEnv = 35;
	private const ushort DecayVolEnv = 36;
	private const ushort SustainVolEnv = 37;
	private const ushort ReleaseVolEnv = 38;
	private const ushort SampleModes = 54;

	public static Sf2Preset Compose(string name, IReadOnlyList<Sf2ComposerPart> parts)
	{
		// The name is clipped to 20 characters; every composite is written as bank 0, preset 0.
		var preset = new Sf2Preset { Name = Truncate(name, 20), Bank = 0, Preset = 0 };
		// Keyed by sample digest, so identical PCM read from several zones is held once.
		var pcm = new Dictionary<string, short[]>(StringComparer.Ordinal);
		// Each output zone's source record and what it references, for the link pass below.
		var rings = new List<(Sf2Zone Zone, string Sample, string Partner)>();
		for (var p = 0; p < parts.Count; p++)
		{
			var part = parts[p];
			var input = part.Zone;
			// A part with its own PCM makes exactly one zone and skips range clipping.
			if (part.Pcm is not null || part.ReadPcm is not null)
			{
				var z = SampleZone(part);
				preset.Zones.Add(z);
				// The "s:" prefix keeps caller sample ids apart from the "part:index" keys of read
				// zones.
				rings.Add((z, "s:" + part.SampleId, part.LinkedSampleId is null ? null : "s:" + part.LinkedSampleId));
				continue;
			}
			// One output zone per source zone the requested ranges CROSS - not one per
			// preset.
			foreach (var source in part.Preset.Zones)
			{
				var key = Math.Max(source.KeyLow, input.KeyLow);
				var keyHigh = Math.Min(source.KeyHigh, input.KeyHigh);
				var vel = Math.Max(source.VelocityLow, input.VelocityLow);
				var velHigh = Math.Min(source.VelocityHigh, input.VelocityHigh);
				// A source zone entirely outside the requested key or velocity range is dropped.
				if (key > keyHigh || vel > velHigh) continue;
				var clone = Clone(source);
				clone.KeyLow = (byte)key; clone.KeyHigh = (byte)keyHigh;
				clone.VelocityLow = (byte)vel; clone.VelocityHigh = (byte)velHigh;
				clone.CoarseTune = source.CoarseTune + input.Transpose;
				clone.FineTune = source.FineTune + input.FineTuneCents;
				// Attenuation is clamped to 0..1440 centibels.
				clone.Attenuation = Math.Max(0, Math.Min(1440, source.Attenuation + input.AttenuationDb));
				// The part's envelope points: each present one REPLACES the sample's own value
				// (a point the maker left unset keeps it).
				if (input.DelayMs.HasValue) clone.Delay = Timecents(input.DelayMs.Value);
				if (input.AttackMs.HasValue) clone.Attack = Timecents(input.AttackMs.Value);
				if (input.HoldMs.HasValue) clone.Hold = Timecents(input.HoldMs.Value);
				if (input.DecayMs.HasValue) clone.Decay = Timecents(input.DecayMs.Value);
				// Sustain is in centibels and clamped like attenuation.
				if (input.SustainDb.HasValue) clone.Sustain = Math.Max(0, Math.Min(1440, (int)input.SustainDb.Value));
				if (input.ReleaseMs.HasValue) clone.Release = Timecents(input.ReleaseMs.Value);
				var data = part.File.ReadSample(source);
				var digest = Digest(data);
				// An equal digest replaces the new array with the one already stored, so both
				// zones share it.
				if (pcm.TryGetValue(digest, out var shared)) data = shared; else pcm[digest] = data;
				clone.Samples = data;
				ApplyExposed(input, clone);
				preset.Zones.Add(clone);
				// The partner key is "p:link" within the same part, so stereo pairs are never
				// matched across parts.
				rings.Add((clone, p + ":" + source.SampleIndex, p + ":" + source.SampleLink));
			}
		}
		// Every part missed its ranges; an empty preset is refused instead of being written.
		if (preset.Zones.Count == 0)
			throw new ArgumentException("No source zone lies inside the chosen ranges");
		// Link stereo pairs once every zone is built.
		LinkStereo(rings);
		return preset;
	}

	//
	// Link each left or right zone to a zone of the opposite side among those its record
	// references, symmetrically when the partner is still unlinked.
	//
	private static void LinkStereo(List<(Sf2Zone Zone, string Sample, string Pair)> zones)
	{
		foreach (var (zone, sample, partner) in zones)
		{
			var channel = ChannelOf(zone);
			// Channels 2 and 4 are right and left; mono and already-linked zones are skipped.
			if (zone.Linked is not null || partner is null || (channel != 2 && channel != 4)) continue;
			var sisters = zones.Where(z => z.Sample == partner && ChannelOf(z.Zone) == (channel == 2 ? 4 : 2)).Select(z => z.Zone).ToList();
			// First an unlinked partner on the exact key cell, then any partner on it, then any
			// sounding overlap.
			var mate = sisters.FirstOrDefault(c => c.Linked is null && SameCell(zone, c))
				?? sisters.FirstOrDefault(c => SameCell(zone, c))
				?? sisters.FirstOrDefault(c => Overlaps(zone, c));
			// A partner that is already linked keeps its link, so the link can be one-way.
			if (mate is not null) { zone.Linked = mate; if (mate.Linked is null) mate.Linked = zone; }
		}
	}

	//
	// The zone for a part that carries its own PCM: the part's ranges, tuning and loop, then its
	// raw generators, then its exposed fields, which win.
	//
	private static Sf2Zone SampleZone(Sf2ComposerPart part)
	{
		var input = part.Zone;
		// A lazy reader's length comes from FrameCount, because the PCM is not read yet.
		var frames = part.Pcm is not null ? (uint)part.Pcm.Length : part.FrameCount;
		// Only both bounds together make a loop; otherwise the loop spans the whole sample and
		// does not play.
		var looped = input.LoopStart.HasValue && input.LoopEnd.HasValue;
		var zone = new Sf2Zone
		{
			KeyLow = input.KeyLow,
			KeyHigh = input.KeyHigh,
			VelocityLow = input.VelocityLow,
			VelocityHigh = input.VelocityHigh,
			RootKey = input.RootKey ?? part.OriginalPitch,
			CoarseTune = input.Transpose,
			FineTune = input.FineTuneCents,
			Attenuation = Math.Max(0, Math.Min(1440, (int)input.AttenuationDb)),
			LoopMode = looped ? 1 : 0,
			SampleStart = 0,
			SampleEnd = frames,
			LoopStart = looped ? input.LoopStart.Value : 0,
			LoopEnd = looped ? input.LoopEnd.Value : frames,
			SampleRate = part.SampleRate,
			SampleName = Truncate(part.SampleName, 20),
			Samples = part.Pcm,
			ReadSamples = part.ReadPcm,
			SampleKey = part.Pcm is null ? "s:" + part.SampleId : null,
			PitchCorrection = part.PitchCorrection,
			SampleType = part.Channel == default ? (ushort)1 : (ushort)part.Channel,
		};
		// The raw generators go in first so the exposed fields set below override them.
		var generators = SoundFontGenerators.Decode(input.ExtraGenerators);
		foreach (var pair in generators)
			zone.Generators[pair.Key] = pair.Value;
		if (generators.TryGetValue(DelayVolEnv, out var delay)) zone.Delay = delay;
		if (generators.TryGetValue(AttackVolEnv, out var attack)) zone.Attack = attack;
		if (generators.TryGetValue(HoldVolEnv, out var hold)) zone.Hold = hold;
		if (generators.TryGetValue(DecayVolEnv, out var decay)) zone.Decay = decay;
		if (generators.TryGetValue(SustainVolEnv, out var sustain)) zone.Sustain = sustain;
		if (generators.TryGetValue(ReleaseVolEnv, out var release)) zone.Release = release;
		// Mode 3 (loop, then play the rest on release) is kept only when the part also gives loop
		// bounds.
		if (looped && generators.TryGetValue(SampleModes, out var modes) && (modes & 3) == 3) zone.LoopMode = 3;
		if (input.DelayMs.HasValue) zone.Delay = Timecents(input.DelayMs.Value);
		if (input.AttackMs.HasValue) zone.Attack = Timecents(input.AttackMs.Value);
		if (input.HoldMs.HasValue) zone.Hold = Timecents(input.HoldMs.Value);
		if (input.DecayMs.HasValue) zone.Decay = Timecents(input.DecayMs.Value);
		if (input.SustainDb.HasValue) zone.Sustain = Math.Max(0, Math.Min(1440, (int)input.SustainDb.Value));
		if (input.ReleaseMs.HasValue) zone.Release = Timecents(input.ReleaseMs.Value);
		ApplyExposed(input, zone);
		zone.Modulators = SoundFontModulators.Decode(input.ExtraModulators);
		return zone;
	}

	//
	// Write every exposed generator the input sets into the zone's raw generators.
	//
	private static void ApplyExposed(SoundFontZoneInput input, Sf2Zone zone)
	{
		// Applied last, so exposed values win over cloned and raw generators.
		foreach (var generator in SoundFontZoneGenerator.All)
		{
			var value = generator.Get(input);
			if (value.HasValue) zone.Generators[generator.Id] = value.Value;
		}
	}

	//
	// The byte form: what the studio downloads.
	//
	public static byte[] Write(Sf2Preset preset, IDictionary<string, string> info)
	{
		// Disposed on return; ToArray copies the bytes out first.
		using var stream = new MemoryStream();
		Sf2Writer.Write(stream, preset, info);
		return stream.ToArray();
	}

	//
	// Milliseconds -> timecents, the unit the file stores. A millisecond or less goes to the
	// bottom of the range; the rest is clamped to [-12000, 8000].
	//
	public static int Timecents(int milliseconds)
		=> milliseconds <= 1 ? -12000 : Math.Max(-12000, Math.Min(8000, (int)Math.Round(1200 * Math.Log(milliseconds / 1000.0, 2))));

	//
	// Clone the whole generator surface: the exposed convenience fields, every raw generator value,
	// every modulator. The stereo link itself is not carried; the composer rebuilds it.
	//
	private static Sf2Zone Clone(Sf2Zone source) => new()
	{
		KeyLow = source.KeyLow,
		KeyHigh = source.KeyHigh,
		VelocityLow = source.VelocityLow,
		VelocityHigh = source.VelocityHigh,
		RootKey = source.RootKey,
		CoarseTune = source.CoarseTune,
		FineTune = source.FineTune,
		PitchCorrection = source.PitchCorrection,
		LoopMode = source.LoopMode,
		Attenuation = source.Attenuation,
		Delay = source.Delay,
		Attack = source.Attack,
		Hold = source.Hold,
		Decay = source.Decay,
		Sustain = source.Sustain,
		Release = source.Release,
		SampleStart = source.SampleStart,
		SampleEnd = source.SampleEnd,
		LoopStart = source.LoopStart,
		LoopEnd = source.LoopEnd,
		SampleRate = source.SampleRate,
		SampleName = source.SampleName,
		SampleType = source.SampleType,
		SampleLink = source.SampleLink,
		Generators = new Dictionary<ushort, short>(source.Generators),
		Modulators = source.Modulators.Select(m => m.Clone()).ToList(),
	};

	//
	// The dedup key of a sample: the SHA-256 of its 16-bit little-endian bytes. Two samples that
	// carry the SAME bytes adopt the same array.
	//
	private static string Digest(short[] pcm)
	{
		// BlockCopy keeps the machine's byte order, which is little-endian on the platforms Unity
		// targets.
		var bytes = new byte[pcm.Length * 2];
		Buffer.BlockCopy(pcm, 0, bytes, 0, bytes.Length);
		// The digest is Base64 only for use as a dictionary key.
		using var sha = SHA256.Create();
		return Convert.ToBase64String(sha.ComputeHash(bytes));
	}

	//
	// Clip a name to the file's field width.
	//
	private static string Truncate(string value, int max) => value.Length > max ? value.Substring(0, max) : value;

	/// <summary>
	/// The 0x8000 bit (ROM sample) is masked off so that ROM and RAM samples compare by side.
	/// </summary>
	internal static int ChannelOf(Sf2Zone zone) => zone.SampleType & 0x7fff;

	internal static bool SameCell(Sf2Zone a, Sf2Zone b) => a.KeyLow == b.KeyLow && a.KeyHigh == b.KeyHigh &&
			a.VelocityLow == b.VelocityLow && a.VelocityHigh == b.VelocityHigh;

	/// <summary>
	/// Both ranges are inclusive, so sharing a single key or velocity counts as an overlap.
	/// </summary>
	internal static bool Overlaps(Sf2Zone a, Sf2Zone b) => a.KeyLow <= b.KeyHigh && b.KeyLow <= a.KeyHigh &&
				a.VelocityLow <= b.VelocityHigh && b.VelocityLow <= a.VelocityHigh;
}
