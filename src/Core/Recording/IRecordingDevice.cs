/*
 * Input device record: display name, availability state, instrument category, and the linked user
 * instrument, by id and as an object.
 */
using Veldetro.Core.Songs;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Recording {
  public interface IRecordingDevice : IRegisterInstrument {
    string DisplayName { get; }
    DeviceState DeviceState { get; }
    InstrumentCategory InstrumentCategory { get; }
    string UserInstrumentId { get; }
    UserInstrument UserInstrument { get; }
  }
}
