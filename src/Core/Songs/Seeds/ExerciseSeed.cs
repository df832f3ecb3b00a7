/*
 * Builds an exercise seed's song stubs once, on first use, and shares score stubs by id, so that
 * songs asking for the same title and subtitle get one instance. Subclasses supply the stubs
 * through CreateSongStubs, and both Songs and GetStubs reach them through the same lazy build.
 * That build and GetOrCreateScore share one lock. FetchQuery loads existing songs together with
 * their scores, parts and credits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Seeds.Stubs;

namespace Veldetro.Core.Songs.Seeds;

public abstract class ExerciseSeed : DataSeed<Song, SongStub>
{
    private List<SongStub>? _songs;
    private readonly object _stubLock = new();
    private Dictionary<string, ScoreStub> ScorePartStubs { get; set; } = new();

    protected abstract List<SongStub> CreateSongStubs();

    public SongClassification Classification => SongClassification.Exercise;

    public List<SongStub> Songs => EnsureSongStubs();

    private List<SongStub> EnsureSongStubs()
    {
        // Double-checked: the unlocked check is the fast path, and the second check inside the
        // lock makes concurrent first calls run CreateSongStubs only once.
        if (_songs != null) return _songs;
        lock (_stubLock)
        {
            if (_songs != null) return _songs;
            _songs = CreateSongStubs();
            return _songs;
        }
    }

    protected override Task<List<SongStub>> GetStubs()
    {
        // ToList hands out a new list, so callers can change it without touching the cached stubs.
        return Task.FromResult(EnsureSongStubs().ToList());
    }

    protected ScoreStub GetOrCreateScore(
        string title,
        string subtitle,
        Func<string, string, ScoreStub> creator)
    {
        var id = ScoreStub.GetId(title, subtitle);
        lock (_stubLock)
        {
            // A stored null counts as missing and is rebuilt; creator and UpdateSlug run only on
            // creation, under the lock.
            if (!ScorePartStubs.TryGetValue(id, out var entry) || entry == null)
            {
                entry = creator(title, subtitle);
                ScorePartStubs[id] = entry;
                entry.StubData.UpdateSlug();
            }

            return entry;
        }
    }

    /// <summary>
    /// A music-theory score of the given parts, in the key.
    /// </summary>
    protected ScoreStub CreateScore(string title, KeySignature key, ScorePartStub[] parts) =>
        new ScoreStub(Classification, title, () => parts.ToList())
            .WithKeySignature(key)
            .WithPrimaryArtist(SongCredits.WellKnownArtist.MusicTheory);

    protected override IZQueryable<Song> FetchQuery()
    {
        // Scores is fetched twice because each Fetch starts a fresh path from the song: one
        // reaches the parts, the other reaches the credits and their artist credits.
        return Context.QueryFor<Song>(null, DataModelTracking.Full)
            .Fetch(s => s.Scores)
            .ThenFetch(s => s.Parts)
            .Fetch(s => s.Scores)
            .ThenFetch(s => s.Credits)
            .ThenFetch(c => c.ArtistCredits);
    }
}
