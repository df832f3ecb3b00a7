/*
 * Drives a Grader live from a test keyboard whose clock the test sets. It plays the melody with
 * one wrong and one late note, then checks that the live attempt matches grading the same notes
 * offline. The loop sets the clock, runs the grader's update, and then presses the key, so the
 * grader sees each moment before its note.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using LORVOTIA.Logging.SerilogLogging;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers.PlayableTrainers;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Sounds.Notes;
using Xunit;

namespace Program.Tests.Engraving
{
    public class LiveGradingTests
    {
        /// <summary>
        /// Registered as the app service for the context, under the test environment.
        /// </summary>
        private sealed class TestApp : ZApp
        {
            public TestApp() : base("Test", "grading.test", null, ZEnvironment.Test, null)
            {
            }
        }

        // A keyboard whose clock the test sets: score time is the raw time shifted by the offset.
        private sealed class Keyboard : IRecordingStream
        {
            /// <summary>
            /// Every press in order, read by the indexer and the enumerator; PressedNotes holds
            /// only keys still down.
            /// </summary>
            private readonly List<PlayedNote> _played = new List<PlayedNote>();
            public Keyboard(IZContext context) => Context = context;
            public IZContext Context { get; }
            public string DeviceName => "test keyboard";
            public bool IsActive { get; private set; }
            public decimal Td => RawTime;
            public decimal RawTime { get; set; }
            public decimal OffsetTime { get; set; }
            public decimal TempoMultiplier { get; set; } = 1;
            /// <summary>
            /// With offset 0.5, raw 2 and multiplier 1, the current time is 2.5.
            /// </summary>
            public decimal CurrentTime => OffsetTime + RawTime * TempoMultiplier;
            public List<PlayedNote> PressedNotes { get; } = new List<PlayedNote>();
            public PlayedNote this[int index] => _played[index];
            public event EventHandler<PlayedNote> OnNotePressed;
            public event EventHandler<PlayedNote> OnNoteReleased;
            public void StartRecording(bool reset = false) => IsActive = true;
            public void StopRecording() => IsActive = false;
            public void ShowVirtualKeys(bool waitForMe, params NotePitch[] pitches) { }
            public IEnumerator<PlayedNote> GetEnumerator() => _played.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            public void Dispose() { }

            /// <summary>
            /// Moves the clock to the note's start, records and announces the press, then moves it
            /// to the note's end, ends the note, and announces the release.
            /// </summary>
            public void Play(PlayedNote note)
            {
                // Subtracting the offset makes CurrentTime equal the note's start only while the
                // multiplier is 1.
                RawTime = note.TimeStart - OffsetTime;
                // The press is rebuilt from semitone, velocity and keyboard time, so its start
                // comes from this clock rather than the source note.
                var press = new PlayedNote(Context, $"{note.Semitone}:{note.Velocity}:{CurrentTime}", null);
                _played.Add(press);
                PressedNotes.Add(press);
                OnNotePressed?.Invoke(this, press);
                RawTime = note.TimeEnd.Value - OffsetTime;
                press.OnEnded(CurrentTime);
                PressedNotes.Remove(press);
                OnNoteReleased?.Invoke(this, press);
            }
        }

        [Fact]
        public async Task AGraderListeningToAKeyboardGradesAsTheServerRecreationDoes()
        {
            var app = new TestApp();
            var context = new ZContext(new ServiceCollection().AddSingleton<ZApp>(app).BuildServiceProvider(),
                new SerilogZLogBuilder(new LoggerConfiguration().MinimumLevel.Information()).Build());
            var score = await Melody.Import();
            var part = score.Parts[0];
            var learner = new TrainingSessionTests.Learner(context) { ScoreSession = new UserScoreSession { Context = context, ScorePart = part } };
            var keyboard = new Keyboard(context);
            var grader = new Grader(context, new TrainPlayablePassingLevel(context, learner, SkillLevel.UpperIntermediate, null, part), keyboard, null, learner.ScoreSession);

            var notes = Melody.Play(part, wrongAt: 2, lateAt: 5, late: 0.2m);
            // The session runs as a task while the test feeds it notes from this thread.
            var session = grader.GradeSession(part.ToGradingOptions().WithSkillLevel(SkillLevel.UpperIntermediate)).AsTask();
            // Also stops waiting if the session ends early, so a failed start surfaces instead of
            // hanging.
            await ZTask.WaitUntil(() => grader.CurrentAttempt != null || session.IsCompleted);
            Assert.False(session.IsFaulted, session.Exception?.ToString());
            foreach (var note in notes)
            {
                keyboard.RawTime = note.TimeStart - keyboard.OffsetTime;
                grader.UpdateLoop();
                keyboard.Play(note);
            }
            // A last update after the final release, before the session is ended and awaited.
            grader.UpdateLoop();
            grader.EndSessionNow();
            await session;

            var live = grader.LastAttempt;
            var recreated = part.Grade(SkillLevel.UpperIntermediate, notes);
            Assert.Equal((7u, 8u, 1u), (live.NotesHit, live.NoteCount, live.NotesExtra));
            // The live attempt must differ in nothing from grading the same notes offline.
            Assert.Empty(live.Diff(recreated));
        }
    }
}
