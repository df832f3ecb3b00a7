using System;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// How late offbeat eighths are played, in ticks. Percent is the share of a full triplet
    /// swing, where the offbeat falls a third of the beat before the next one: at 128 divisions
    /// 100% delays it by 21 ticks, 83% by 18, 0% plays it straight.
    /// </summary>
    public class Swing
    {
        public long Delay { get; }

        public ushort Percent { get; }

        private Swing(long delay, ushort percent)
        {
            Delay = delay;
            Percent = percent;
        }

        private static double TripletDelay(TimeSignature time, long divisions) => time.GetSingleBeatDuration(divisions) / 6.0;

        public static Swing FromPercent(TimeSignature time, ushort percent, long divisions) =>
            new Swing((long) Math.Round(TripletDelay(time, divisions) * percent / 100.0), percent);

        public static Swing FromDelay(TimeSignature time, long delay, long divisions)
        {
            var full = TripletDelay(time, divisions);
            return new Swing(delay, (ushort) (full <= 0 ? 0 : Math.Round(delay * 100.0 / full)));
        }

        public override string ToString() => $"<Swing {Percent}% {Delay} />";
    }
}
