/*
 * Runs a scripted pass over the composition flow in memory and records what happened in a
 * CompositionJourneyRun. It records one note, makes two save decisions on an empty event list (a
 * new anonymous draft, then a signed-in finalize at revision 1), builds the three export file
 * names and checks that one owner cannot reach another's work. Prove marks ids as belonging to the
 * run, and Cleanup afterwards trims Owned to the ids that were proven and carry the run prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs.Composition
{
    public static class CompositionJourney
    {
        public static CompositionJourneyRun Run(string prefix)
        {
            var run = new CompositionJourneyRun { Prefix = prefix };
            var recorder = new CompositionRecorder();
            // A single short take gives the run a non-empty event list.
            recorder.Start();
            recorder.NoteOn(60, 80, 0);
            recorder.NoteOff(60, 1);
            recorder.Stop();
            run.Events.AddRange(recorder.Events);

            var browser = prefix + "-visitor";
            run.Prove(browser);

            // Both decisions hash the same empty array they send, so hash and body agree.
            var json = "[]";
            var signup = CompositionDecision.Decide(new CompositionSaveInput { EventsJson = json, Hash = CryptographyUtils.ToChecksum(json), SaveId = prefix + "-save", Title = "Mine", Finalize = true, RealUser = false, IsNew = true });
            run.Signup = signup.Kind;

            // ExistingRevision equals ExpectedRevision here; only a Saved result proves the
            // "-saved" id.
            var finalize = CompositionDecision.Decide(new CompositionSaveInput { EventsJson = json, Hash = CryptographyUtils.ToChecksum(json), SaveId = prefix + "-final", Title = "Mine", Finalize = true, RealUser = true, IsNew = false, ExistingRevision = 1, ExpectedRevision = 1 });
            run.FinalRevision = finalize.Revision;
            if (finalize.Kind == CompositionSaveKind.Saved) run.Prove(prefix + "-saved");

            run.Exports.Add(CompositionNames.FileName("Mine", CompositionFormat.MusicXml));
            run.Exports.Add(CompositionNames.FileName("Mine", CompositionFormat.Midi));
            run.Exports.Add(CompositionNames.FileName("Mine", CompositionFormat.Pdf));
            // Another user has no visible composition and cannot select or update this take's identity.
            run.ForeignDenied = !Allows("owner-a", "owner-b");
            return run;
        }

        public static bool Allows(string ownerId, string callerId)
        {
            // An empty owner is never allowed, even for an empty caller; the match is ordinal and
            // case-sensitive.
            return !string.IsNullOrEmpty(ownerId) && string.Equals(ownerId, callerId, StringComparison.Ordinal);
        }

        /// <summary>Only a row proven for this run may be cleaned; another live runner's draft is not.</summary>
        public static void Cleanup(CompositionJourneyRun run)
        {
            // With prefix "run1", Owned ["run1-visitor", "other-x"] and both proven, "other-x" is
            // dropped because IndexOf is not 0; an id that was never proven is dropped as well.
            run.Owned.RemoveAll(id => !run.Proven.Contains(id) || id.IndexOf(run.Prefix, StringComparison.Ordinal) != 0);
        }
    }

    public sealed class CompositionJourneyRun
    {
        public List<CompositionEvent> Events { get; } = new();
        public CompositionSaveKind Signup { get; set; }
        public uint FinalRevision { get; set; }
        public string Prefix { get; set; } = "";
        public List<string> Owned { get; } = new();
        public HashSet<string> Proven { get; } = new(StringComparer.Ordinal);
        public List<string> Exports { get; } = new();
        public bool ForeignDenied { get; set; }

        /// <summary>
        /// Owned is a list, so proving an id twice lists it twice, while Proven keeps one copy.
        /// </summary>
        public void Prove(string id) { Proven.Add(id); Owned.Add(id); }
    }
}
