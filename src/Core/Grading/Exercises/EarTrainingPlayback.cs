using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Skills.Chords;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// One sounded pitch; Semitone is a value from SemitoneOf, and times are relative to the start
    /// of the cue list.
    /// </summary>
    public sealed class EarTrainingCue { public short Semitone{get;} public double StartSeconds{get;} public double DurationSeconds{get;} public EarTrainingCue(short semitone,double startSeconds,double durationSeconds){Semitone=semitone;StartSeconds=startSeconds;DurationSeconds=durationSeconds;} }

    public static class EarTrainingPlayback
    {
        public const double ChordSeconds = .55;
        public const double GapSeconds = .12;
        public const double TargetSeconds = .9;

        public static IReadOnlyList<EarTrainingCue> Cadence(KeySignature key,ushort octave=4)
        {
            var I=Triad(key,1,octave); var V=Triad(key,5,octave);
            var cues=new List<EarTrainingCue>();
            double t=0; AddChord(cues,I,t,ChordSeconds);
            t+=ChordSeconds+GapSeconds; AddChord(cues,V,t,ChordSeconds);
            t+=ChordSeconds+GapSeconds; AddChord(cues,I,t,ChordSeconds+.12);
            return cues;
        }
        public static IReadOnlyList<EarTrainingCue> Target(EarTrainingTarget target)
        {
            // A chord target sounds as a triad; any other target sounds its single semitone for .9
            // s.
            if(target.Kind==EarTrainingTargetKind.ChordQuality) return ChordFromTarget(target,0,TargetSeconds);
            return new[]{new EarTrainingCue(target.Semitone,0,TargetSeconds)};
        }
        /// <summary>Plays the I–V–I cadence, then sounds the target.</summary>
        public static IReadOnlyList<EarTrainingCue> CadenceThenTarget(EarTrainingTarget target)
        {
            var cadence=Cadence(target.Key,target.Octave==0?(ushort)4:target.Octave);
            double gap=.25;
            // The target starts .25 s after the last cadence note ends, e.g. 2.01 + .25 = 2.26 s.
            double start=cadence.Count==0?0:cadence.Max(c=>c.StartSeconds+c.DurationSeconds)+gap;
            var cues=new List<EarTrainingCue>(cadence);
            // Target cues are shifted by that start and keep their own offsets.
            foreach(var c in Target(target)) cues.Add(new EarTrainingCue(c.Semitone,start+c.StartSeconds,c.DurationSeconds));
            return cues;
        }
        /// <summary>All distinct targets in one phrase.</summary>
        public static IReadOnlyList<EarTrainingCue> Phrase(IReadOnlyList<EarTrainingTarget> targets)
        {
            var seen=new HashSet<string>();
            var cues=new List<EarTrainingCue>();
            double t=0;
            foreach(var target in targets)
            {
                // Targets sharing a MarkId are played once, at the first one's position; each kept
                // target takes a .67 s slot.
                if(!seen.Add(target.MarkId)) continue;
                if(target.Kind==EarTrainingTargetKind.ChordQuality)
                    foreach(var c in ChordFromTarget(target,t,ChordSeconds)) cues.Add(c);
                else cues.Add(new EarTrainingCue(target.Semitone,t,ChordSeconds));
                t+=ChordSeconds+GapSeconds;
            }
            return cues;
        }
        /// <summary>
        /// End time of the latest cue, or 0 when there are no cues.
        /// </summary>
        public static double Duration(IReadOnlyList<EarTrainingCue> cues)=>cues.Count==0?0:cues.Max(c=>c.StartSeconds+c.DurationSeconds);
        static void AddChord(List<EarTrainingCue> cues,IReadOnlyList<short> notes,double start,double dur){ foreach(var n in notes) cues.Add(new EarTrainingCue(n,start,dur)); }
        /// <summary>
        /// Picks scale notes i, i+2 and i+4 with wraparound, so in a seven-note scale degree 5
        /// takes the 5th, 7th and 2nd notes. The third and fifth move up an octave when their note
        /// name sorts below the root's, keeping them above the root.
        /// </summary>
        static IReadOnlyList<short> Triad(KeySignature key,int degree,ushort octave)
        {
            var scale=key.Scale.Notes; int i=degree-1;
            var names=new[]{scale[i%scale.Count],scale[(i+2)%scale.Count],scale[(i+4)%scale.Count]};
            var octaves=new ushort[]{octave,octave,octave};
            if(degree==5) octaves[0]=octave; // V stays in this octave
            return new[]{EarTrainingTarget.SemitoneOf(names[0],octaves[0]),EarTrainingTarget.SemitoneOf(names[1],(ushort)(NoteProperNames.ToNoteName(names[1])<NoteProperNames.ToNoteName(names[0])?octave+1:octave)),EarTrainingTarget.SemitoneOf(names[2],(ushort)(NoteProperNames.ToNoteName(names[2])<NoteProperNames.ToNoteName(names[0])?octave+1:octave))};
        }
        static IReadOnlyList<EarTrainingCue> ChordFromTarget(EarTrainingTarget target,double start,double dur)
        {
            // Without a written root the chord falls back to the target's single semitone.
            if (!target.Note.HasValue) return new[]{new EarTrainingCue(target.Semitone,start,dur)};
            // Minor and diminished use a third of 3 semitones and the rest 4; diminished uses a
            // fifth of 6 and the rest 7. A null quality takes the enum's default value.
            var n=target.Note.Value; var quality=target.Quality.GetValueOrDefault(); int third=quality==ChordQuality.Minor||quality==ChordQuality.Diminished?3:4; int fifth=quality==ChordQuality.Diminished?6:7; short root=EarTrainingTarget.SemitoneOf(n,target.Octave==0?(ushort)4:target.Octave);
            return new[]{new EarTrainingCue(root,start,dur),new EarTrainingCue((short)(root+third),start,dur),new EarTrainingCue((short)(root+fifth),start,dur)};
        }
    }
}
