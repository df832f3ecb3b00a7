/*
 * Scans score marks beat by beat and groups them into chord runs. GetChordRun takes the marks from
 * a starting beat, picks the best-scoring exact chord over the first few beats, then extends it
 * with later beats. GroupMarksByChord and ToScorePatterns call it repeatedly, advancing past each
 * run, or to a later beat when none is found. GroupMarksByChord merges neighbouring runs with the
 * same root, while GetNextPatternMatch wraps a staff's run in a ScorePatternMatch using the key of
 * the measure at the current beat. DetectMelodies looks for repeated subsequences of matches,
 * largest first, and CreateSegment and WithChunk build ScoreSegments whose span grows as chunks
 * are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Skills.Patterns;

/// <summary>
/// Builds SkillPattern matches out of Marks in a Score 
/// </summary>
[ApiDocs]
public static class ScorePatternMatcher
{
	/// <summary>
	/// With no marks passed, every mark in every staff's measures is used; beatNum then walks
	/// forward and each pass works on the marks at or after it.
	/// </summary>
	internal static List<ChordMarks> GroupMarksByChord( this ScorePart scorePart, params Mark[] marks )
	{
		var beatNum = 0L;
		var measures = scorePart.Staves.SelectMany( s => s.Measures ).ToList();
		if ( marks.Any() == false )
			marks = measures.SelectMany( m => m.Marks ).ToArray();
		if ( marks.Length == 0 )
			return new();
		var lastBeatNum = marks.Max( m => m.BeatNumber );
		var chordGroups = new List<ChordMarks>();
		while ( beatNum <= lastBeatNum )
		{
			var curMarks = marks.Where( m => m.BeatNumber >= beatNum ).ToList();
			if ( curMarks.Count == 0 )
				break;
			// The key signature comes from the measure holding the earliest remaining mark, falling
			// back to the first measure.
			var firstBeat = curMarks.Min( m => m.BeatNumber );
			var keyMeasure = measures.FirstOrDefault( m => m.ContainsBeatNumber( firstBeat ) ) ?? measures.First();
			var chordGroup = GetChordRun( keyMeasure.KeySignature, curMarks );
			if ( chordGroup == null )
			{
				// No chord starts here, so jump to the earliest mark strictly after beatNum, or
				// stop if there is none.
				var next = curMarks.Where( m => m.BeatNumber > beatNum ).Select( m => (long?)m.BeatNumber ).Min();
				if ( next.HasValue == false )
					break;
				beatNum = next.Value;
				continue;
			}

			// A run with the same root as the previous group is folded into it, so two consecutive
			// C runs become one group.
			if ( chordGroup.Chord.RootNote == chordGroups.LastOrDefault()?.Chord.RootNote )
				chordGroups.Last().AddMarks( chordGroup.Marks.ToArray() );
			else
				chordGroups.Add( chordGroup );
			// The next scan starts one beat past the run's last mark, so marks inside the run are
			// not reused.
			beatNum = chordGroup.Marks.Max( m => m.BeatNumber ) + 1;
		}

		return chordGroups;
	}

	/// <summary>
	/// Widens the segment so its duration, measured from its start beat, reaches the chunk's end
	/// beat and its last measure covers the chunk's highest measure id; neither value ever shrinks.
	/// </summary>
	public static ScoreSegment WithChunk( this ScoreSegment segment, ScoreChunk chunk )
	{
		segment.Chunks.Add( chunk );
		segment.BeatDuration = Math.Max( segment.BeatDuration, SongBeatSpans.GetBeatEndNumber( chunk ) - segment.BeatNumber );
		segment.MeasureStop = Math.Max( segment.MeasureStop, chunk.Marks.Max( m => m.MeasureId ) );
		return segment;
	}

	/// <summary>
	/// A non-negative measureNumber selects the primary staff's measure by id, otherwise the
	/// measure containing beatNumber is used. The segment starts with zero duration and begins and
	/// ends on that measure. First throws if no measure matches.
	/// </summary>
	public static ScoreSegment CreateSegment( this ScorePart part, long beatNumber = 0, long measureNumber = -1 )
	{
		var measure = part.PrimaryStaff.Measures.First( m => ( measureNumber >= 0 && m.Id == measureNumber ) || ( measureNumber < 0 && m.ContainsBeatNumber( beatNumber ) ) );
		var segment = ScoreSegment.ForScorePart( part );
		segment.BeatNumber = beatNumber;
		segment.BeatDuration = 0;
		segment.MeasureStart = measure.Id;
		segment.MeasureStop = measure.Id;
		return segment;
	}


	/// <summary>
	/// Tries pattern sizes from half the match count, rounded up, down to 2; with 7 matches it
	/// starts at size 4 with offsets 0 to 3. Candidates occurring at least twice compete and the
	/// highest Score wins. After a win the same size is tried again, because the claimed indices
	/// change what remains; the size drops only when no candidate repeats.
	/// </summary>
	private static List<MelodicPattern> DetectMelodies( this IEnumerable<ScorePatternMatch> mtchs )
	{
		var detectedPatterns = new List<MelodicPattern>();
		var patternMatches = mtchs.ToList();
		var usedNoteIndices = new HashSet<int>();
		var patternSize = (int)Math.Ceiling( patternMatches.Count / 2.0 );

		while ( patternSize >= 2 )
		{
			var offsetLimit = patternMatches.Count - patternSize + 1;
			var candidates = new List<MelodicPattern>();

			for ( var offset = 0; offset < offsetLimit; offset++ )
			{
				var candidate = new MelodicPattern( offset, patternSize, patternMatches, usedNoteIndices );
				if ( candidate.Occurrences.Count < 2 )
					continue;
				candidates.Add( candidate );
			}

			if ( candidates.Any() )
			{
				candidates.Sort( ( a, b ) => b.Score.CompareTo( a.Score ) );
				var bestCandidate = candidates.First();
				bestCandidate.ClaimMelodicPatterns();

				detectedPatterns.Add( bestCandidate );
				// Every index covered by each winning occurrence is recorded, so later candidates
				// are built around them.
				foreach ( var occurrenceStart in bestCandidate.Occurrences.Keys )
				for ( var idx = 0; idx < bestCandidate.PatternSize; idx++ )
					usedNoteIndices.Add( occurrenceStart + idx );

				ZContexts.Information( ZEnv.Log, "[PATN] note count {size} score {score} at {occur} locations", bestCandidate.SemitoneIntervals.Count, bestCandidate.Score, bestCandidate.Occurrences.Count );
				continue;
			}

			patternSize--;
		}

		return detectedPatterns;
	}

	/// <summary>
	/// Walks from beat 0 to the beat of the staff's last mark. When no run starts at a beat, it
	/// jumps to the first later mark in measure order, or one beat ahead if there is none. After a
	/// match it resumes one beat past the match's last mark.
	/// </summary>
	internal static List<ScorePatternMatch> ToScorePatterns( this Staff staff )
	{
		var result = new List<ScorePatternMatch>();

		var beat = 0L;

		var totalBeats = staff.Measures.SelectMany( m => m.Marks ).Last().BeatNumber;
		while ( beat <= totalBeats )
		{
			var matches = GetNextPatternMatch( staff, beat );
			if ( matches == null )
			{
				var nxt = staff.Measures.SelectMany( m => m.Marks ).FirstOrDefault( m => m.BeatNumber > beat );
				beat = nxt?.BeatNumber ?? beat + 1;
				continue;
			}

			result.Add( matches );
			beat = matches.Marks.Last().BeatNumber + 1;
		}

		return result;
	}

	/// <summary>
	/// Marks are grouped by beat and the beats sorted. The first beat alone must form an exact
	/// chord in the key, or null is returned. The first beat plus the next 6 beats, then 5, down to
	/// 1, are each tried as one chord. A larger subset is kept unless a smaller one scores strictly
	/// higher.
	/// </summary>
	internal static ChordMarks GetChordRun( KeySignature mode, List<Mark> marks )
	{
		var playedMarksGrouped = marks.GroupBy( m => m.BeatNumber ).ToDictionary( m => m.Key, m => m.ToList() );
		var playedBeatNumbers = playedMarksGrouped.Keys.ToList();
		playedBeatNumbers.Sort();

		// This is capped by the number of later beats; a single beat gives 0 and skips the subset
		// loop.
		var subsetSize = Math.Min( 6, playedBeatNumbers.Count - 1 );
		var subsetIdxOffset = 0;
		var chordMatch = ChordMarks.ExactChord( mode, playedMarksGrouped[playedBeatNumbers[0]].ToArray() );
		if ( chordMatch == null )
			return null;
		while ( subsetSize >= 1 )
		{
			// try to find this many notes that chord one belongs to 'mode'
			var subsetMarks = playedMarksGrouped[playedBeatNumbers[0]].ToList();
			for ( var i = 1; i <= subsetSize; i++ )
				subsetMarks.AddRange( playedMarksGrouped[playedBeatNumbers[i]] );
			var subsetMatch = ChordMarks.ExactChord( mode, subsetMarks.ToArray() );
			if ( subsetMatch != null && subsetMatch.Score > chordMatch.Score )
			{
				subsetIdxOffset = subsetSize;
				chordMatch = subsetMatch;
			}

			subsetSize--;
		}

		// Extension starts right after the beats already in the chosen chord and stops at the
		// first beat that ExtendChord rejects.
		for ( var i = subsetIdxOffset + 1; i < playedBeatNumbers.Count; i++ )
		{
			var curBeatNum = playedBeatNumbers[i];
			if ( chordMatch.ExtendChord( playedMarksGrouped[curBeatNum].ToArray() ) == false )
				break;
		}

		return chordMatch;
	}

	/// <summary>
	/// Returns null when no measure contains the beat. Otherwise it collects marks at or after the
	/// beat from that measure and every measure with a greater id, and runs GetChordRun in that
	/// measure's key.
	/// </summary>
	internal static ScorePatternMatch GetNextPatternMatch( Staff staff, long curBeatNum )
	{
		var curMeasure = staff.Measures.FirstOrDefault( m => m.ContainsBeatNumber( curBeatNum ) );
		if ( curMeasure == null )
			return null;
		var curMeasureIdx = curMeasure.Id;
		var nextMeasures = new List<Measure>() { curMeasure };
		nextMeasures.AddRange( staff.Measures.Where( m => m.Id > curMeasureIdx ) );
		var mode = curMeasure.KeySignature;
		var patterns = mode.PatternsForKey();
		var mrks = nextMeasures.SelectMany( m =>
		{
			var ms = m.Marks.Where( a => a.BeatNumber >= curBeatNum );
			return ms;
		} ).ToList();
		var match = GetChordRun( mode, mrks );
		if ( match == null )
			return null;
		ZContexts.Information( ZEnv.Log, "CHORD {staff} {beat} = {ca}", staff.Id, curBeatNum, match );
		return new( staff.Context, match.Chord.RootNote, match.Chord.Interval, match.Chord.KeySignature.Mode, match.Score, match.Marks.ToList() );
	}
}
