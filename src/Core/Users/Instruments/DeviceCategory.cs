/*
 * Kinds of input device that an instrument registration reports; Unknown is the zero default.
 */
namespace Veldetro.Core.Users.Instruments
{
    public enum DeviceCategory
    {
        Unknown = 0,
        Midi,
        Microphone
    }
}
