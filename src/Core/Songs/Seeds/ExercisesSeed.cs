/*
 * Combines the exercise seeds into one seed whose stubs are the songs of the seeds in All.
 * Key-signature lookups merge results from Scales and VirtuosoPianist. Exec first repairs legacy
 * comping and then ensures the stubs. It then resolves chunk identity over every score and finally
 * runs the base seeding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Exercises;
using Veldetro.Core.Songs.Seeds.Exercises.Virtuoso;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Songs.Seeds;

public class ExercisesSeed : DataSeed<Song, SongStub>
{
    public ScalesSeed Scales { get; } = new();
    public VirtuosoPianistSeed VirtuosoPianist { get; } = new();
    public NoteReadingSeed NoteReading { get; } = new();
    public EarTrainingSeed EarTraining { get; } = new();
    public RhythmTrainingSeed RhythmTraining { get; } = new();
    public ImprovSeed Improv { get; } = new();

    /// <summary>
    /// A new list is built on each access. It holds five of the six child seeds, so VirtuosoPianist
    /// feeds only the key-signature lookups, not GetStubs or AllScores.
    /// </summary>
    public List<ExerciseSeed> All => new()
    {
        NoteReading, EarTraining, RhythmTraining, Scales, Improv
    };

    /// <summary>
    /// Flattens each song's scores into their data, for the chunk-identity check in Exec.
    /// </summary>
    public List<Core.Songs.Scores.Score> AllScores => All
        .SelectMany(e => e.Songs)
        .SelectMany(s => s.Scores)
        .Select(s => s.Data)
        .ToList();

    public List<IAmPlayable> GetKeySignatureExercisePlayables(KeySignature key, InstrumentType instrument)
    {
        // Only Scales playables above half popularity are kept, while VirtuosoPianist ones are
        // unfiltered; Union drops duplicates by default equality.
        return Scales.GetKeySignatureExercisePlayables(key, instrument)
            .Where(s => s.Popularity > Bips.FromFraction(0.5))
            .Union(VirtuosoPianist.GetKeySignatureExercisePlayables(key, instrument))
            .ToList();
    }

    public List<Core.Songs.Scores.Score> GetAllScores(KeySignature key, InstrumentType instrument = InstrumentType.Piano)
    {
        // Unlike the playables lookup, neither source is filtered by popularity here.
        return Scales.GetKeySignatureScores(key, instrument)
            .Union(VirtuosoPianist.GetKeySignatureScores(key, instrument))
            .ToList();
    }

    protected override Task<List<SongStub>> GetStubs()
    {
        return Task.FromResult(All.SelectMany(s => s.Songs).ToList());
    }

    protected override async Task Exec()
    {
        await ImprovSeed.RepairLegacyComping(Context);
        await EnsureStubs(Context);

        var chunkIdentity = await ScoreChunkIdentity.ResolveAsync(Context, AllScores);
        // An incomplete result only logs a warning; seeding still goes on to base.Exec.
        if (!chunkIdentity.IsComplete)
        {
            ZContexts.Warning(Log,
                "[CHUNK-ID] incomplete for {count} score(s); generated challenge updates will be skipped ({finding})",
                chunkIdentity.BlockedScoreIds.Count, chunkIdentity.Finding);
        }

        await base.Exec();
    }
}
