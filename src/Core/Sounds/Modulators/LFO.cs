/*
 * Modulator whose total duration is always zero.
 */
namespace Veldetro.Core.Sounds.Modulators
{
    public class LFO : SoundModulator
    {
        public override decimal Td => decimal.Zero;
    }
}
