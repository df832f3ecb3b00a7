namespace Veldetro.Core.Users.Instruments
{
    /// <summary>
    /// A device that can be saved as one of the user's instruments.
    /// </summary>
    public interface IRegisterInstrument
    {
        string DeviceKey { get; }
        InstrumentRegistration ToInstrumentRegistration();
    }
}
