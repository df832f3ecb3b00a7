/*
 * Pass-through modulator with zero duration; SoundAtTime returns the sound unchanged.
 */
namespace Veldetro.Core.Sounds.Modulators
{
    public class PureSound : SoundModulator
    {
        public override decimal Td => decimal.Zero;

        public override Sound SoundAtTime(Sound sound, float ts)
        {
            return sound;
        }
    }
}
