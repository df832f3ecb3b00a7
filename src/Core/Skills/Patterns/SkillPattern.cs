/*
 * Represents a chord pattern whose direction and semitone offsets are encoded in its Id. A '+'
 * anywhere marks it ascending, and the underscore-separated numbers after the last sign are parsed
 * once and cached. ScoreMarks rates how well the first usable played marks fit those offsets from
 * a root note. MatchesNotes checks whether an offset list starts with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds;
using Veldetro.Core.Time;

namespace Veldetro.Core.Skills.Patterns;

/// <summary>
/// A skill as it relates to a specific chord IN A KEY (thus Maj/Min chord expressions yield different skill patterns)
/// </summary>
[ApiDocs]
public class SkillPattern : ModelId, IIntervalPattern
{
	private List<short> _intervals;

	public bool IsAscending
		=> Id.Contains( "+" );

	/// <summary>
	/// Informal name of the pattern, for user display
	/// </summary>
	[MaxLength( 255 )]
	public string Name { get; set; }

	/// <summary>
	/// Each note within the pattern (extracted from the ID of the pattern)
	/// </summary>
	[NotMapped]
	public List<short> SemitoneIntervals
		=> _intervals ??= Id
			.Split( IsAscending ? "+" : "-" ).Last()
			.Split( "_" )
			.Select( short.Parse )
			.ToList();

	/// <summary>
	/// All additional notes in the pattern
	/// </summary>
	public MusicInterval ChordInterval { get; set; }


	/// <summary>
	/// Starts at 1 and trims descending patterns slightly, so an otherwise equal ascending pattern
	/// scores higher. Octaves are multiplied by 1.5, and any interval listed in ChordIntervals by 1
	/// plus its entry.
	/// </summary>
	private double CalculateWeight()
	{
		var weight = 1d;
		if ( IsAscending == false )
			weight *= .99999;
		if ( ChordInterval == MusicInterval.Octave )
			weight *= 1.5;
		if ( MusicIntervals.ChordIntervals.TryGetValue( ChordInterval, out var weightParam ) )
			weight *= 1.0 + weightParam;
		return weight;
	}

	[OutputIgnore]
	[InputIgnore]
	[ApiParent( nameof(Veldetro.Core.Skills.Levels.UserSkillChord.Pattern), null, ApiDeleteBehavior.Restrict )]
	public List<Veldetro.Core.Skills.Levels.UserSkillChord> UserSkillChords { get; set; } = new();

	public string Descriptor
		=> $"{IntervalNames.GetIntervalName( ChordInterval )} {(IsAscending ? "Asc" : "Desc")}";


	/// <summary>
	/// Returns 0 when the first mark is missing, has no notes, or has only tied notes. It also
	/// returns 0 when fewer usable marks remain than the pattern has offsets.
	/// </summary>
	public double ScoreMarks( NoteName rootNote, List<Mark> marks )
	{
		var m1 = marks.FirstOrDefault();
		if ( m1 == null )
			return 0d;
		if ( m1.Notes.Any() == false || m1.Notes.All( n => n.Flags.IsTiedToPriorNote() ) )
			return 0d;
		// Drops marks with no played notes and marks where any played note is tied to a prior
		// note.
		marks = marks.Where( m => m.PlayedNotes.Any() && m.PlayedNotes.Any( n => n.Flags.IsTiedToPriorNote() ) == false ).ToList();
		if ( (marks.Count() < SemitoneIntervals.Count()) )
			return 0d;
		marks = marks.Take( SemitoneIntervals.Count() ).ToList();

		var hitMarks = marks;
		var hitPitches = hitMarks.Select( m => m.PlayedNotes.First().Pitch ).ToList();

		// Offsets are measured from the root in the lowest octave among the hit pitches.
		var gen = hitPitches.Min( p => p.OctaveNum );

		var noteAccuracyMetric = 0.0;

		var len = SemitoneIntervals.Count();
		for ( var i = 0; i < len; ++i )
		{
			var hitPitch = hitPitches[i];
			var noteDRoot = (int)hitPitch.NoteName.Subtract( rootNote );
			// A note name 4 semitones above the root, one octave above the lowest, gives 4 + 12 =
			// 16.
			var dSemis = (noteDRoot) + (hitPitch.OctaveNum - gen) * 12;
			if ( dSemis == SemitoneIntervals[i] )
				++noteAccuracyMetric;
		}


		// scale to percent
		noteAccuracyMetric /= len;
		// Only a perfect match gets the weight, so partial matches stay below 1.
		if ( noteAccuracyMetric >= 1.0 )
			noteAccuracyMetric *= CalculateWeight();
		return noteAccuracyMetric;
	}


	/// <summary>
	/// True when the list is at least as long as the pattern and its leading entries equal the
	/// pattern's offsets; a null entry never matches, and extra trailing entries are ignored.
	/// </summary>
	public bool MatchesNotes( List<int?> semitoneIntervals )
	{
		var len = SemitoneIntervals.Count();
		if ( semitoneIntervals.Count() < len )
			return false;
		for ( var i = 0; i < len; ++i )
		{
			if ( semitoneIntervals[i] != SemitoneIntervals[i] )
				return false;
		}

		return true;
	}

	public override string ToString()
		=> Name;
}
