/*
 * Shows the end-of-attempt modal and animates it from accumulated time, not from frames. Show
 * resets the reveal state, fills the feedback rows, blanks the three stars and precomputes a
 * four-note arpeggio from the attempt's key. The caller then drives Tick with elapsed seconds, or
 * calls Finish, until Complete is true. The counters for shown stars and played notes persist
 * between ticks, so each cue sounds once per Show. Hide clears the attempt, and Tick does nothing
 * until the next Show.
 */
using System;
using System.Linq;
using IZ.Core.Data;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Feedback;
using Veldetro.Core.Sounds.Notes;
using Lib.UI;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts
{
    /// <summary>
    /// Result modal for a graded attempt: counts the score up, reveals the
    /// stars and plays the cues; Hide releases the attempt and closes it.
    /// </summary>
    public sealed class AttemptResultController
    {
        private readonly VisualElement _root;
        private readonly Label _headline;
        private readonly Action<int, int> _sound;
        private GradedAttempt _attempt;
        private double _elapsed;
        private int _visibleStars;
        private int _arpeggioNotes;
        private int[] _arpeggio = Array.Empty<int> ();

        /// <summary>
        /// True once 0.6 seconds have accumulated through Tick. Finish always reaches it because it
        /// adds 0.6 to whatever has already elapsed.
        /// </summary>
        public bool Complete => _elapsed >= 0.6;

        public AttemptResultController ( VisualElement root, Label headline, Action<int, int> sound )
        {
            _root = root;
            _headline = headline;
            _sound = sound;
        }

        /// <summary>
        /// Opens the modal for a graded attempt with its feedback lines. A line
        /// naming a bar offers to practice that bar in the next attempt and
        /// calls onFocus when the bar could be focused.
        /// </summary>
        public void Show ( GradedAttempt attempt, GradedAttempt next, Action onFocus )
        {
            _attempt = attempt;
            _elapsed = 0;
            _visibleStars = 0;
            _arpeggioNotes = 0;
            _root.SetDisplayVisible ( true );
            // Exactly one of the three background classes stays on the root, picked from the
            // attempt's outcome.
            _root.SetActiveClass ( Components.Skills.AttemptScoreController.OutcomeClass ( attempt ),
                new[] { "successDarkBk", "errorDarkBk", "grayDarkerBk" } );

            var feedback = AttemptFeedback.Compose ( AttemptDigest.From ( attempt ) );
            _root.Q<Label> ( "praise" ).text = feedback.Praise;
            var lines = _root.Q<VisualElement> ( "feedbackLines" );
            lines.Clear ();
            foreach ( var line in feedback.Lines )
            {
                var row = new VisualElement();
                row.AddToClassList ( "feedbackRow" );
                var text = new Label ( line.Text ) { name = "feedbackLine" };
                text.AddToClassList ( "feedbackText" );
                row.Add ( text );
                // A practice button needs a bar index and a next attempt on the same expected
                // part. onFocus runs only when FocusBar reports success.
                if ( line.MeasureIndex is { } bar
                    && next != null && next.ExpectedScorePart == attempt.ExpectedScorePart )
                {
                    var practice = new Button ( () =>
                    {
                        if ( AttemptResultReveal.FocusBar ( next, attempt, bar ) ) onFocus ();
                    } ) { name = "practiceBar" + bar };
                    // Bars are counted from zero, so MeasureIndex 0 is labeled "Practice bar 1".
                    practice.text = "Practice bar " + ( bar + 1 );
                    row.Add ( practice );
                }
                lines.Add ( row );
            }

            for ( var star = 0; star < 3; star++ )
            {
                var label = _root.Q<Label> ( "resultStar" + star );
                label.text = "☆";
                label.RemoveFromClassList ( "revealed" );
            }

            var expectedKey = attempt.ExpectedScorePart.GetKeySignature ( attempt.Options.BeatStart );
            // Scale notes become pitch classes relative to the tonic. Adding 12 before the modulo
            // keeps them non-negative: with tonic 7, class 2 becomes (2 - 7 + 12) % 12 = 7.
            var tonic = (int)NoteProperNames.ToNoteName ( expectedKey.NoteName );
            var arpeggio = expectedKey.Scale.Notes
                .Select ( note => ( (int)NoteProperNames.ToNoteName ( note ) - tonic + 12 ) % 12 )
                .Distinct ()
                .OrderBy ( n => n )
                .ToArray ();
            // With five or more distinct degrees the arpeggio is root, third degree, fifth degree
            // and octave. A major scale gives 0,2,4,5,7,9,11, so tonic 0 yields 60, 64, 67, 72.
            // Shorter scales fall back to those same major-triad steps.
            _arpeggio = arpeggio.Length >= 5
                ? new[] { 60 + tonic, 60 + tonic + arpeggio[2], 60 + tonic + arpeggio[4], 72 + tonic }
                : new[] { 60 + tonic, 64 + tonic, 67 + tonic, 72 + tonic };
            // A level drop is marked once, at open, by a note an octave below the arpeggio root,
            // and only if some note was hit.
            if ( attempt.NotesHit > 0 && attempt.IsLevelDown )
                _sound ( 48 + tonic, 25 );
            Tick ( 0 );
        }

        /// <summary>
        /// Advances the count-up/star/sound cascade by the elapsed seconds,
        /// so equal elapsed is equal state.
        /// </summary>
        public void Tick ( double seconds )
        {
            // After Hide there is no attempt, so late ticks leave the closed modal untouched.
            if ( _attempt == null ) return;
            _elapsed += Math.Max ( 0, seconds );
            // The score counts up as the final score times the reveal fraction, converted through
            // Bips fractions and printed with no decimals. Attempts with no notes show fixed text
            // instead.
            _headline.text = _attempt.NoteCount == 0
                ? "Unavailable"
                : Bips.BipPct ( Bips.FromFraction ( Bips.ToFraction ( _attempt.Score ) * AttemptResultReveal.Fraction ( _elapsed ) ), 0 ) + "%";
            var visible = AttemptResultReveal.VisibleStars ( _elapsed, _attempt.Stars );
            // One large step can pass several reveal points. The loop fills each missed star in
            // order, so every star gets its class and, on a level up, its own rising cue (86, 88,
            // 90).
            while ( _visibleStars < visible )
            {
                var star = _root.Q<Label> ( "resultStar" + _visibleStars );
                star.text = "★";
                star.AddToClassList ( "revealed" );
                _visibleStars++;
                if ( _attempt.NotesHit > 0 && _attempt.IsLevelUp )
                    _sound ( 84 + _visibleStars * 2, 55 );
            }
            // Arpeggio note k is due at k * 0.12 seconds, so the four notes start at 0, 0.12, 0.24
            // and 0.36. A long step plays every overdue note at once.
            if ( _attempt.NotesHit > 0 && _attempt.IsLevelUp )
                while ( _arpeggioNotes < _arpeggio.Length && _elapsed >= _arpeggioNotes * 0.12 )
                    _sound ( _arpeggio[_arpeggioNotes++], 65 );
        }

        /// <summary>
        /// Jumps to the complete state.
        /// </summary>
        public void Finish ( ) => Tick ( 0.6 );

        public void Hide ( )
        {
            _attempt = null;
            _root.SetDisplayVisible ( false );
        }
    }
}
