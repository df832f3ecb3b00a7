using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Recording.KeyLights
{
    // One key the player should play: MIDI pitch, an optional hand and finger
    // (1..5, otherwise 0), an ordering key, and whether the note has already
    // been played.
    public readonly struct GuideKey : System.IEquatable<GuideKey>
    {
        public GuideKey(byte pitch, KeyHand hand = KeyHand.Unknown, byte finger = 0, long order = 0, bool played = false)
        {
            Pitch = pitch;
            Hand = hand;
            // Fingers outside 1..5 are stored as 0, meaning no finger.
            Finger = finger is >= 1 and <= 5 ? finger : (byte)0;
            Order = order;
            Played = played;
        }

        public byte Pitch { get; }
        public KeyHand Hand { get; }
        public byte Finger { get; }
        public long Order { get; }
        public bool Played { get; }

        public bool Equals(GuideKey other) =>
            Pitch == other.Pitch && Hand == other.Hand && Finger == other.Finger &&
            Order == other.Order && Played == other.Played;

        public override bool Equals(object obj) => obj is GuideKey other && Equals(other);
        /// <summary>
        /// Hashes the same five fields that Equals compares.
        /// </summary>
        public override int GetHashCode() => (Pitch, Hand, Finger, Order, Played).GetHashCode();
        public override string ToString() => $"{Pitch}{(Played ? "*" : "")}";
    }

    // The full set of keys to light for one update. An empty guide means
    // nothing should light. `Epoch` identifies the computation that produced
    // this guide.
    public sealed class KeyGuide
    {
        /// <summary>
        /// Shared across all guides; the counter has no locking.
        /// </summary>
        static long _lastEpoch = 0;

        public KeyGuide(long epoch, IEnumerable<GuideKey> keys)
        {
            Epoch = epoch;
            Keys = keys.ToArray();
        }

        public long Epoch { get; }
        public IReadOnlyList<GuideKey> Keys { get; }
        public bool IsEmpty => Keys.Count == 0;

        // Monotonic epoch counter.
        public static long NextEpoch() => ++_lastEpoch;

        /// <summary>
        /// An empty guide still carries an epoch, so it can be told apart from other updates.
        /// </summary>
        public static KeyGuide Empty(long epoch) => new(epoch, System.Array.Empty<GuideKey>());

        /// <summary>
        /// A pitch held by two keys is listed once.
        /// </summary>
        public IEnumerable<byte> Pitches => Keys.Select(k => k.Pitch).Distinct();

        /// <summary>
        /// Equal only when the epoch and the keys, in order, all match; a null argument is never
        /// the same.
        /// </summary>
        public bool SameAs(KeyGuide other) =>
            other != null && other.Epoch == Epoch && other.Keys.SequenceEqual(Keys);
    }
}
