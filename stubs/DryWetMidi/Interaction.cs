// Stand-in for Melanchall.DryWetMidi.Interaction: timed events and a tempo map from ticks to microseconds.
using System;
using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Core;

namespace Melanchall.DryWetMidi.Interaction
{
    public interface ITimeSpan
    {
    }

    public sealed class MetricTimeSpan : ITimeSpan
    {
        public MetricTimeSpan(long totalMicroseconds)
        {
            TotalMicroseconds = totalMicroseconds;
        }

        public long TotalMicroseconds { get; }

        public override string ToString() => TimeSpan.FromTicks(TotalMicroseconds * 10).ToString();
    }

    public sealed class TempoMap
    {
        private readonly List<(long Tick, long MicrosecondsPerQuarterNote)> _changes;

        internal TempoMap(short ticksPerQuarterNote, IEnumerable<(long Tick, long MicrosecondsPerQuarterNote)> changes)
        {
            TicksPerQuarterNote = ticksPerQuarterNote;
            _changes = changes.OrderBy(c => c.Tick).ToList();
        }

        public short TicksPerQuarterNote { get; }

        public long ToMicroseconds(long ticks)
        {
            double micros = 0;
            long tick = 0, tempo = 500000;
            foreach (var change in _changes)
            {
                if (change.Tick >= ticks) break;
                micros += (double)(change.Tick - tick) * tempo / TicksPerQuarterNote;
                tick = change.Tick;
                tempo = change.MicrosecondsPerQuarterNote;
            }
            micros += (double)(ticks - tick) * tempo / TicksPerQuarterNote;
            return (long)Math.Round(micros);
        }
    }

    public sealed class TimedEvent
    {
        public TimedEvent(MidiEvent midiEvent, long time)
        {
            Event = midiEvent;
            Time = time;
        }

        public MidiEvent Event { get; }
        public long Time { get; }

        public TTimeSpan TimeAs<TTimeSpan>(TempoMap tempoMap) where TTimeSpan : class, ITimeSpan
        {
            if (typeof(TTimeSpan) != typeof(MetricTimeSpan)) throw new NotSupportedException(typeof(TTimeSpan).Name);
            return new MetricTimeSpan(tempoMap.ToMicroseconds(Time)) as TTimeSpan;
        }
    }

    public static class TimedEventsManagingUtilities
    {
        public static IEnumerable<TimedEvent> GetTimedEvents(this TrackChunk trackChunk)
        {
            long time = 0;
            foreach (var e in trackChunk.Events)
            {
                time += e.DeltaTime;
                yield return new TimedEvent(e, time);
            }
        }
    }

    public static class TempoMapManagingUtilities
    {
        public static TempoMap GetTempoMap(this MidiFile file)
        {
            if (file.TimeDivision is not TicksPerQuarterNoteTimeDivision division)
                throw new NotSupportedException("only ticks-per-quarter-note time division is supported");
            var changes = file.Chunks.OfType<TrackChunk>()
                .SelectMany(t => t.GetTimedEvents())
                .Where(t => t.Event is SetTempoEvent)
                .Select(t => (t.Time, ((SetTempoEvent)t.Event).MicrosecondsPerQuarterNote));
            return new TempoMap(division.TicksPerQuarterNote, changes);
        }
    }
}
