namespace Veldetro.Core.Sounds.Modulators
{
    /// <summary>
    /// Attack, Decay and Release are in milliseconds, and Sustain is a percentage of peak. Td adds
    /// the three times.
    /// </summary>
    public class Envelope : SoundModulator
    {
        /// <summary>
        ///     Time from zero energy to peak, in milliseconds
        /// </summary>
        public decimal Attack { get; set; }

        /// <summary>
        ///     Time from peak to sustain, in milliseconds
        /// </summary>
        public decimal Decay { get; set; }

        /// <summary>
        ///     Sustain level, as a percentage of peak
        /// </summary>
        public decimal Sustain { get; set; }

        /// <summary>
        ///     Time from sustain to zero energy, in milliseconds
        /// </summary>
        public decimal Release { get; set; }

        /// <summary>
        ///     The total time duration of the envelope
        /// </summary>
        public override decimal Td => Attack + Decay + Release;
    }
}
