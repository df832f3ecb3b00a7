/*
 * Base for MIDI managers that keep devices of one type under a string key in a concurrent
 * dictionary. Subclasses create devices on demand through AddDevice. The list properties take
 * snapshots filtered by DeviceState: Selected counts as connected, and any non-negative state
 * counts as available.
 */
using Audio.Instruments;
using IZ.Core.Contexts;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Recording;

namespace Audio.Midi
{
    public abstract class
        MidiIO<TDevice> : LogicBase
        where TDevice : UnityMidiDevice
    {
        public readonly MidiManager Midi;

        public AudioVideoManager AudioVideo => Midi.AudioVideo;

        /// <summary>
        /// Devices which are connected.
        /// </summary>
        public List<TDevice> ConnectedDevices
            => _devices.Values.Where(static i => i.DeviceState == DeviceState.Selected).ToList();

        /// <summary>
        /// All the known devices.
        /// </summary>
        public List<TDevice> AllDevices
            => _devices.Values.ToList();

        /// <summary>
        /// The devices which aren't disabled.
        /// </summary>
        public List<TDevice> AvailableDevices
            => _devices.Values.Where(static i => i.DeviceState >= 0).ToList();

        private readonly
            ConcurrentDictionary<string, TDevice> _devices
                = new();

        /// <summary>
        /// Passes the manager's context to the base and keeps the manager so that AudioVideo can
        /// reach it.
        /// </summary>
        protected
            MidiIO(MidiManager mgr) : base(mgr
                                               .Context)
            => Midi = mgr;

        protected TDevice AddDevice(
            int index,
            string
                deviceKey,
            System.Func<int
                , TDevice>
                creator)
        {
            // A repeated key returns the stored device and ignores index and creator. Under
            // contention, ConcurrentDictionary may run the factory, and so log, more than once,
            // but it keeps only one result.
            return
                _devices
                    .GetOrAdd(deviceKey,
                              k =>
                              {
                                  ZContexts
                                     .Debug(Log,
                                            "[MIDI] NEW: {name}#{id} = {type}",
                                            deviceKey
                                          , index
                                          , typeof(TDevice).Name);
                                  return
                                      creator.Invoke(index
                                                    );
                              });
        }

        /// <summary>
        /// An unknown key returns null.
        /// </summary>
        public TDevice GetDevice(string deviceKey)
            => _devices.GetValueOrDefault(deviceKey);
    }
}
