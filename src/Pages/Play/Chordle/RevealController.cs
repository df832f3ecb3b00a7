/*
 * Builds the end-of-chunk reveal for a score chunk. It names the chord in effect at the chunk's
 * beat, flags whether the played notes are broken or incomplete, and lists the distinct pitches
 * played on each staff with a note controller for each. The constructor works out the chord and
 * both flags once and hides the view. RenderData fills the labels and rebuilds the note rows.
 * OnComplete shows the view and waits until DoNext is called while it is showing, then hides it
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Spans;
using UnityEngine.UIElements;
using Veldetro.Core.Sounds.Notes;

#nullable enable

namespace Pages.Play.Chordle
{
    public class RevealController : TuneUiController
    {
        private readonly ScoreChunk _chunk;
        private readonly ChordleAttempt _attempt;

        private readonly Label _chordName;
        private readonly Label _inversionName;
        private readonly Label _leftHand;

        private readonly VisualElement _chordNotesContainer;
        private readonly VisualElement _leftHandNotesContainer;
        private readonly VisualElement _rightHandNotesContainer;
        private readonly VisualTreeAsset _noteTemplate;

        private readonly Button _nextButton;

        private readonly List<RevealChordController> _primaryNoteControllers = new List<RevealChordController>();
        private readonly List<RevealChordController> _secondaryNoteControllers = new List<RevealChordController>();

        public Chord? Chord { get; }

        private bool IsBroken { get; }

        private bool IsIncomplete { get; }

        public RevealController(ScoreChunk chunk, ChordleAttempt attempt, VisualElement root, VisualTreeAsset noteTemplate)
            : base(chunk.Context, root)
        {
            _chunk = chunk;
            _attempt = attempt;
            _noteTemplate = noteTemplate;

            // Takes the last harmony span starting at or before the chunk's beat, so a chord set
            // earlier still applies; null when there is none.
            Chord = chunk.PracticeScorePart.GetSpansOfType<HarmonySpan>().LastOrDefault(s => s.BeatNumber <= chunk.BeatNumber)?.Root;

            var noteNames = chunk.Marks.SelectMany(m => m.PlayedNotes).Select(n => n.Pitch.NoteName).ToList();
            // One less than the chord's note count; with no chord this is -1.
            var noteCount = (Chord?.Notes.Count ?? 0) - 1;
            // Broken when every mark played fewer than that many notes: for a three-note triad,
            // marks of one note each are broken, but any mark with two notes is not. With no
            // marks, All is true.
            IsBroken = chunk.Marks.All(m => m.PlayedNotes.Count < noteCount);
            // Incomplete when any chord note's name is missing from the played note names; with no
            // chord it is false.
            IsIncomplete = !(Chord?.Notes.All(n => noteNames.Contains(n.ToNoteName())) ?? true);

            _chordName = Q<Label>("chordName");
            _inversionName = Q<Label>("inversionName");
            _leftHand = Q<Label>("leftHand");
            _chordNotesContainer = Q<VisualElement>("chordNotes");
            _leftHandNotesContainer = Q<VisualElement>("leftHandNotes");
            _rightHandNotesContainer = Q<VisualElement>("rightHandNotes");

            _nextButton = Q<Button>("nextButton");
            _nextButton.clicked += DoNext;

            Root.SetDisplayHidden(true);
        }

        private void LoadNotePitches(bool primary, params NotePitch[] pitches)
        {
            var controllers = primary ? _primaryNoteControllers : _secondaryNoteControllers;
            // Primary pitches go to the right-hand row and secondary pitches to the left-hand row.
            var notesContainer = primary ? _rightHandNotesContainer : _leftHandNotesContainer;

            foreach (var pitch in pitches)
            {
                var noteElement = _noteTemplate.Instantiate();
                var noteRoot = noteElement.contentContainer;
                controllers.Add(AddController(new RevealChordController(_chunk, _attempt, pitch, noteRoot, primary)));
                notesContainer.Add(noteRoot);
            }

            // An empty pitch list hides its row.
            notesContainer.SetDisplayHidden(!pitches.Any());
        }

        private void LoadChordNotes()
        {
            _rightHandNotesContainer.RemoveAllChildren();
            _primaryNoteControllers.Clear();

            _leftHandNotesContainer.RemoveAllChildren();
            _secondaryNoteControllers.Clear();

            var notes = _chunk.Marks.SelectMany(m => m.PlayedNotes).ToList();
            // Sorted by beat so that the grouping below keeps the earliest-played pitch for each
            // note name.
            notes.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
            // Staff id 0 counts as primary and every other staff as secondary.
            var primaryMeasureNotes = notes.Where(n => n.MarkMeasureStaffId == 0).ToList();
            var secondaryMeasureNotes = notes.Where(n => n.MarkMeasureStaffId != 0).ToList();

            // Grouping by note name keeps one pitch per name, so repeats in other octaves or beats
            // add no extra controller.
            LoadNotePitches(true, primaryMeasureNotes.GroupBy(n => n.Pitch.NoteName).Select(g => g.First().Pitch).ToArray());
            LoadNotePitches(false, secondaryMeasureNotes.GroupBy(n => n.Pitch.NoteName).Select(g => g.First().Pitch).ToArray());

            var leftHandLines = new List<string>
            {
                "Purple notes are the root note"
            };
            // Relies on the controllers just built, since their IsWithinScale flags decide whether
            // the extra line is added.
            if (_primaryNoteControllers.Any(n => !n.IsWithinScale) || _secondaryNoteControllers.Any(n => !n.IsWithinScale))
            {
                leftHandLines.Add("Yellow notes are not in the key signature");
            }

            _leftHand.text = string.Join("\n", leftHandLines);
            // The root-note line on its own keeps the label hidden; it shows only when the
            // key-signature line was added.
            _leftHand.SetDisplayHidden(leftHandLines.Count < 2);
        }

        private bool IsNextPressed { get; set; }

        public bool IsShowingComplete { get; set; }

        public void DoNext()
        {
            // Presses outside OnComplete's wait are ignored.
            if (!IsShowingComplete)
            {
                return;
            }

            ZContexts.Information(Log, "[CHORDLE] NEXT!");
            IsNextPressed = true;
        }

        public async UniTask OnComplete()
        {
            ZContexts.Information(Log, "[CHORDLE] playing completion...");
            Root.SetDisplayHidden(false);

            IsShowingComplete = true;
            // Cleared before waiting so that an earlier press cannot end this wait at once.
            IsNextPressed = false;
            await UniTask.WaitUntil(() => IsNextPressed);

            Root.SetDisplayHidden(true);
            IsNextPressed = false;
            IsShowingComplete = false;

            ZContexts.Information(Log, "[CHORDLE] played completion...");
        }

        public override void RenderData()
        {
            if (Chord == null)
            {
                _chordName.text = "Section";
                _inversionName.SetDisplayHidden(true);
            }
            else
            {
                _chordName.text = Chord.ToString().Replace(" Triad", "") + " Section";

                var inversionName = "";
                var incompleteName = IsIncomplete ? "Incomplete" : "";

                if (Chord.Inversion != 0)
                {
                    // The inversion is shown 1-based, so Inversion 1 reads "(Inversion 2)".
                    inversionName = " (Inversion " + (Chord.Inversion + 1) + ")";
                }
                else if (IsBroken)
                {
                    // Broken is considered only in root position, and it changes the text only
                    // when the chord is also incomplete.
                    incompleteName = IsIncomplete ? "Broken & Incomplete" : "";
                }

                _inversionName.text = (incompleteName + inversionName).Trim();
                _inversionName.SetDisplayHidden(_inversionName.text.Length <= 0);
            }

            LoadChordNotes();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaches the click handler that the constructor attached.
            _nextButton.clicked -= DoNext;
        }
    }
}
