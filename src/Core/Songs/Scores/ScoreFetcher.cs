/*
 * Extension methods that set, for queries over scores, score parts and user score sessions, which
 * related data loads with each result. Fetch starts a path at the query's root and ThenFetch goes
 * one level deeper from the last step, so each new branch from the same root has to start over
 * from the root. The helpers build on each other: measures lead to marks, marks to notes and
 * segments to chunks, and the default and song variants combine them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Users.Instruments;

#nullable disable

namespace Veldetro.Core.Songs.Scores;

public static class ScoreFetcher
{
    public static IPreFetched<Score, List<ScorePart>> FetchParts(this IZQueryable<Score> q) =>
        q.Fetch(m => m.Parts);

    /// <summary>
    /// Loads the credits with their artists, then each part's changes, spans and the full
    /// staff-to-note tree. FetchParts comes again before each branch because ThenFetch only
    /// continues from the last fetched level.
    /// </summary>
    public static IPreFetched<Score, List<Note>> FetchScoreDefault(this IZQueryable<Score> q) =>
        q.Fetch(s => s.Credits)
         .ThenFetch(c => c.ArtistCredits)
         .ThenFetch(ac => ac.Artist)
         .FetchParts()
         .ThenFetch(s => s.Changes)
         .FetchParts()
         .ThenFetch(s => s.Spans)
         .FetchParts()
         .ThenFetch(p => p.Staves)
         .ThenFetch(s => s.Measures)
         .ThenFetch(m => m.Marks)
         .ThenFetch(m => m.Notes);

    public static IPreFetched<ScorePart, List<Measure>> FetchMeasures(this IZQueryable<ScorePart> q) =>
        q.Fetch(m => m.Staves)
         .ThenFetch(m => m.Measures);

    public static IPreFetched<ScorePart, List<Mark>> FetchMarks(this IZQueryable<ScorePart> q) =>
        q.FetchMeasures()
         .ThenFetch(m => m.Marks);
    
    public static IPreFetched<ScorePart, List<Note>> FetchNotes(this IZQueryable<ScorePart> q) =>
        q.FetchMarks()
         .ThenFetch(m => m.Notes);
    
    public static IPreFetched<ScorePart, List<ScoreSegment>> FetchSegments(this IZQueryable<ScorePart> q) =>
        q.Fetch(p => p.Segments);
    
    public static IPreFetched<ScorePart, List<ScoreChunk>> FetchChunks(this IZQueryable<ScorePart> q) =>
        q.FetchSegments()
         .ThenFetch(m => m.Chunks);
    
    /// <summary>
    /// FetchNotes still returns a query over score parts, so FetchChunks can open a second branch
    /// from the part itself.
    /// </summary>
    public static IZQueryable<ScorePart> FetchScorePartDefault(this IZQueryable<ScorePart> q) =>
         q.FetchNotes()
          .FetchChunks();

    public static IZQueryable<ScorePart> FetchScorePartWithSong(this IZQueryable<ScorePart> q) =>
         q.FetchScorePartDefault()
          .Fetch(p => p.Changes)
          .Fetch(p => p.Score)
          .ThenFetch(s => s.Song);

    /// <summary>
    /// Fetch(s =&gt; s.ScorePart) is repeated before each branch so that changes, spans, notes,
    /// chunks and the song all load. The practice session is fetched twice for the same reason,
    /// once for its day and once for its instrument.
    /// </summary>
    public static IZQueryable<UserScoreSession> FetchScoreSessionDefault(this IZQueryable<UserScoreSession> q) =>
       q.Fetch(s => s.ScorePart)
        .ThenFetch(p => p.Changes)
        .Fetch(s => s.ScorePart)
        .ThenFetch(p => p.Spans)
        .Fetch(s => s.ScorePart)
        .ThenFetch(p => p.Staves)
        .ThenFetch(s => s.Measures)
        .ThenFetch(m => m.Marks)
        .ThenFetch(m => m.Notes)
        .Fetch(s => s.ScorePart)
        .ThenFetch(p => p.Segments)
        .ThenFetch(s => s.Chunks)
        .Fetch(s => s.ScorePart)
        .ThenFetch(p => p.Score)
        .ThenFetch(sc => sc.Song)
        .Fetch(s => s.Attempts)
        .Fetch(s => s.LessonChallenge)
        .Fetch(s => s.PracticeSession)
        .ThenFetch(s => s.PracticeDay)
        .Fetch(s => s.PracticeSession)
        .ThenFetch(s => s.Instrument);
}
