/*
 * API mutations on the caller's instruments. Each requires the VirtualUser policy and runs through
 * Result with its name and arguments. RegisterInstruments passes an install's device list to the
 * current TuneUser's RegisterInstrumentDeviceNames. SetInstrumentVolume loads one UserInstrument,
 * checks its owner against the current user, sets its volume and saves.
 */
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Users.Instruments
{
    /// <summary>The caller's instruments: the devices an install reports, and their volume.</summary>
    public class InstrumentMutation : ZMutationBase
    {
        public InstrumentMutation(IZContext context) : base(context)
        {
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<List<UserInstrument>> RegisterInstruments(Installation install, List<InstrumentRegistration> instruments = null)
        {
            // A null instruments list becomes an empty one, so the user method always receives a
            // list.
            return Result(nameof(RegisterInstruments), p => TuneEnv.GetTuneUser(Context.CurrentIdentity)
                .RegisterInstrumentDeviceNames(install, instruments ?? new List<InstrumentRegistration>()), install, instruments);
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<UserInstrument> SetInstrumentVolume(string instrumentId, short volume)
        {
            return Result(nameof(SetInstrumentVolume), async p =>
            {
                UserInstrument instrument = await DataModelLoader.LoadRequiredModelId<UserInstrument>(Context, instrumentId);
                // Volume and UpdatedAt are set only after the ownership check on the loaded row.
                // The volume is stored as given and saved through Context.Data.
                Context.CheckCurrentUserId(instrument.UserId);
                instrument.Volume = volume;
                instrument.UpdatedAt = ZEnv.Now;
                await Context.Data.SaveAsync();
                return instrument;
            }, instrumentId, volume);
        }
    }
}
