/*
 * Holds one shared instance of each client data seed and, at startup, has each seed flagged for
 * the client stub its library into the given context. DataSeeds fixes the order the seeds run in
 * and is also the list Find searches.
 */
using System;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Assets;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Coins.Seed;
using Veldetro.Core.Files;
using Veldetro.Core.Lessons.Seed;
using Veldetro.Core.Skills.Seed;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Synths;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core;

/// <summary>
/// Client library data seeds that are stubbed on startup.
/// </summary>
public static class TuneLib
{

	/// <summary>
	/// Static single instances, so DataSeeds and Find return these same objects rather than new
	/// ones.
	/// </summary>
	public static readonly SkillsSeed SkillsSeed = new();
	public static readonly ExercisesSeed ExercisesSeed = new();
	public static readonly ArtistSeed ArtistSeed = new();
	public static readonly SynthSeed SynthSeed = new();
	public static readonly LessonsSeed LessonsSeed = new();
	public static readonly FileSeed FileSeed = new();
	public static readonly WebPageSeed WebPageSeed = new();
	public static readonly SheetMusicSeed SheetMusicSeed = new();
	public static readonly CoinProductSeed CoinProductSeed = new();
	public static readonly SoundFontLibrarySeed SoundFontLibrarySeed = new SoundFontLibrarySeed();

	public static void StubClientLibrary(IZContext context)
	{
		var sw = System.Diagnostics.Stopwatch.StartNew();

		// Runs in DataSeeds order; a failing seed is logged and the loop moves on, so later seeds
		// still run.
		foreach (var seed in DataSeeds)
		{
			try
			{
				// The StubOnClient check sits inside the try, so an exception from it is logged
				// like a stub failure.
				if (!seed.StubOnClient) continue;
				ZContexts.Debug(context.Log, "[SEED] start: {seed}", seed.GetType());
				seed.StubLibrary(context);
			}
			catch (Exception e)
			{
				ZContexts.Warning(context.Log, e, "[SEED] failed: {seed}", seed.GetType());
			}
		}

		// The elapsed time covers the whole loop, including skipped and failed seeds.
		Serilog.Log.Information("[SEED] creating client in {ms}ms", sw.ElapsedMilliseconds);
	}

	/// <summary>
	/// Expression-bodied, so each access builds a new array over the same seed instances.
	/// </summary>
	public static IDataSeed[] DataSeeds =>
	[
		ArtistSeed, 
		SkillsSeed, 
		ExercisesSeed, 
		SynthSeed, 
		FileSeed, 
		WebPageSeed, 
		SheetMusicSeed,
		LessonsSeed,
		CoinProductSeed,
		SoundFontLibrarySeed
	];

	/// <summary>
	/// Gets the first data seed that matches the type.
	/// </summary>
	public static T Find<T>() where T : DataSeed =>
		DataSeeds.FirstOrDefault(s => s is T) as T ??
		throw new ArgumentNullException($"Missing {typeof(T)} seed");

}
