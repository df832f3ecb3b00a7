/*
 * Wraps one member's instrument for playback. MIDI-category instruments get a synthesizer from
 * LoadInstrument and receive note on and off through OnMidiPacket. All others get a BassNet output
 * pipe and receive 8-bit PCM through OnWavePacket. The constructor sets exactly one of Synth or
 * Pipe, which IsSynthDevice and IsWaveDevice report, and Dispose releases whichever exists.
 */
using System;
using Audio;
using Audio.Synths;
using Audio.Wave;
using Audio.Wave.BassNet.Speakers;
using Cysharp.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib;
using Serilog;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Users.Instruments;
using UnityEngine;
using UnityEngine.Events;
using MidiCommand = Veldetro.Core.Jams.Packets.Audio.MidiCommand;

namespace Pages.Jams
{
    public class JamInstrumentDevice : TransientObject, IItemizable, IItemizable<string>
    {
        private readonly int _channel;
        /// <summary>
        /// Raised with the raw packet bytes after each wave packet has been piped.
        /// </summary>
        public readonly UnityEvent<byte[]> OnWaveData = new UnityEvent<byte[]>();

        /// <summary>
        /// Timestamps that limit the missing-pipe warning and the wave-size log to once every 10
        /// seconds each.
        /// </summary>
        private DateTime? _lastPipeWarn;
        private DateTime? _lastWaveLog;

        public string ItemId => Instrument.ItemId;

        /// <summary>
        /// Settable so ActiveJamController can swap in an updated instrument without reloading the
        /// device.
        /// </summary>
        public UserInstrument Instrument { get; set; }
        public Synthesizer Synth { get; private set; }
        private IAudioOutputPipe Pipe { get; set; }

        public bool IsWaveDevice => Pipe != null;
        public bool IsSynthDevice => Synth != null;

        private TuneUnity Tune { get; set; }

        #region Commands

        public void OnMidiPacket(JamMember member, MidiPacket packet)
        {
            // Wave devices have no synthesizer, so MIDI sent to them is dropped with a warning.
            if (Synth == null)
            {
                Log.Warning("[JAM] got MIDI packet for Voice pipe");
                return;
            }

            Log.Debug("[JAM] packet {p}", packet);

            if (packet.Command == MidiCommand.NoteOn)
            {
                Log.Information("[JAM] heard note on {note} from {sender} ({member}) at {stamp}", packet.Data1, member.User.Username, member.Id, ((DateTimeOffset) ZEnv.Now).ToUnixTimeMilliseconds());

                // The receipt tells whether the note went to the internal synth, to an external
                // MIDI route or nowhere, and the next log reports which.
                var result = Synth.PressNoteWithReceipt(packet.Data1, _channel, packet.Data2);

                Log.Information("[JAM] voice on {note} from {sender} {result} at {stamp}", packet.Data1, member.User.Username, result == Synthesizer.NoteRoute.InternalSynth ? "started" : result == Synthesizer.NoteRoute.ExternalMidi ? "external MIDI" : "no route", ((DateTimeOffset) ZEnv.Now).ToUnixTimeMilliseconds());
            }
            else if (packet.Command == MidiCommand.NoteOff)
            {
                Log.Information("[JAM] heard note off {note} from {sender} ({member}) at {stamp}", packet.Data1, member.User.Username, member.Id, ((DateTimeOffset) ZEnv.Now).ToUnixTimeMilliseconds());

                var result = Synth.ReleaseNoteWithReceipt(packet.Data1, _channel);

                Log.Information("[JAM] voice off {note} from {sender} {result} at {stamp}", packet.Data1, member.User.Username, result == Synthesizer.NoteRoute.InternalSynth ? "released" : result == Synthesizer.NoteRoute.ExternalMidi ? "external MIDI" : "no route", ((DateTimeOffset) ZEnv.Now).ToUnixTimeMilliseconds());
            }
            else
            {
                Log.Warning("[JAM] unknown MIDI packet {packet}", packet);
            }
        }

        public void OnWavePacket(JamMember member, WavePacket packet)
        {
            if (Pipe == null)
            {
                // With no earlier warning, the MinValue fallback makes the gap huge, so the first
                // occurrence always logs.
                if ((ZEnv.Now - (_lastPipeWarn ?? DateTime.MinValue)).TotalSeconds > 10)
                {
                    Log.Warning("[JAM] got WAVE packet without a pipe: {instrument} for {userId}", Instrument, member);
                    _lastPipeWarn = ZEnv.Now;
                }

                return;
            }

            if ((ZEnv.Now - (_lastWaveLog ?? DateTime.MinValue)).TotalSeconds > 10)
            {
                Log.Verbose("[JAM] got WAVE packet data {len}", packet.Data.Length);
                _lastWaveLog = ZEnv.Now;
            }

            // Missing channel count defaults to 2, and a missing sample rate falls back to the
            // local user's preference, as the mixer keeps it.
            Pipe?.PipeData(AudioBuffer.Pcm8ToFloat(packet.Data), Instrument.NumChannels ?? (ushort) 2, (int) (Instrument.SampleRate ?? (uint) Tune.AudioVideo.Mixer.SampleRate));
            // Listeners receive the original 8-bit bytes, not the converted float samples.
            OnWaveData.Invoke(packet.Data);
        }

        #endregion

        #region Constructor

        private JamInstrumentDevice(UserInstrument instrument, Synthesizer synth = null) : base(instrument.Context)
        {
            Instrument = instrument;
            Synth = synth;

            // Throws unless the context root is a TuneUnity, because both the pipe and the mixer
            // sample-rate fallback need its AudioVideo.
            Tune = Context.Root as TuneUnity ?? throw new SystemException("Root is a " + Context.GetType().Name + " rather than " + nameof(TuneUnity));

            // No synthesizer means a wave instrument, and the pipe is registered at once so data
            // can flow to it.
            if (synth == null)
            {
                Pipe = new BassNetPipe(Tune.AudioVideo);
                Pipe?.Register();
            }
            else
            {
                // The gain is copied once at construction; later changes to Instrument do not
                // reach the synth.
                synth.Gain = instrument.Gain;
            }
        }

        public static async UniTask<JamInstrumentDevice> LoadInstrument(TuneUnity tune, UserInstrument instrument)
        {
            // Only DeviceCategory.Midi instruments create a synthesizer; every other category gets
            // a null synth and therefore a pipe.
            var synth = instrument.Category != DeviceCategory.Midi ? null : await tune.AudioVideo.CreateSynthesizer(instrument);
            return new JamInstrumentDevice(instrument, synth);
        }

        #endregion

        #region Cleanup

        public override void Dispose()
        {
            Synth?.Dispose();
            Pipe?.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
