using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Users.Instruments
{
    /// <summary>
    /// What a device reports about itself when it is registered as a user's instrument; the name
    /// and the disambiguator (driver, port number) together make its key.
    /// </summary>
    public class InstrumentRegistration : TransientObject
    {
        public string Name { get; set; }
        public string Disambiguator { get; set; }
        public InstrumentCategory InstrumentCategory { get; set; }

        [OutputIgnore]
        public UserInstrumentFlags Flags { get; set; }

        public uint FlagVal
        {
            get => (uint) Flags;
            set => Flags = (UserInstrumentFlags) value;
        }

        public short? Volume { get; set; }
        public DeviceCategory DeviceCategory { get; set; }
        public uint? SampleRate { get; set; }
        public ushort? NumChannels { get; set; }
        public ushort Latency { get; set; }

        [NotMapped, JsonIgnore, InputIgnore, OutputIgnore]
        public IRegisterInstrument Microphone { get; set; }

        [InputIgnore, OutputIgnore]
        public string DeviceKey => GetDeviceKey(Name, Disambiguator);

        /// <summary>
        /// "Name" alone, or "Name (disambiguator)" when two devices share a name.
        /// </summary>
        public static string GetDeviceKey(string deviceName, string disambiguator) =>
            string.IsNullOrWhiteSpace(disambiguator) ? deviceName : $"{deviceName} ({disambiguator})";
    }
}
