/*
 * Wraps one BASS channel handle per object. Subclasses build the handle in CreateStream, and
 * EnsureStream creates it lazily and records whether creation finished. FreeStream releases the
 * handle and resets that state, so a later EnsureStream can build a new one. A stream joins the
 * mixer through Register and leaves its speaker when freed. Dispose frees the handle before base
 * disposal.
 */
namespace Audio.Wave.BassNet
{
    using Audio.Wave.BassNet.Speakers;
    using IZ.Core.Contexts;
    using IZ.Core.Data;
    using Cysharp.Threading.Tasks;
    using Un4seen.Bass;

    /// Base of every stream this module creates.
    public abstract class BassNetStream : TransientObject, IWaveStream
    {
        protected readonly AudioVideoManager AudioVideo;
        /// <summary>
        /// Set only after CreateStream returned a nonzero handle, so a nonzero StreamId without it
        /// means creation stopped midway.
        /// </summary>
        private bool _streamReady;
        public int StreamId { get; protected set; }
        internal BassNetSpeaker Speaker { get; set; }

        protected BassNetStream(AudioVideoManager context) : base(context.Context)
        {
            AudioVideo = context;
        }

        protected abstract int CreateStream();

        public int EnsureStream()
        {
            // A nonzero id that never became ready is refused until FreeStream resets it. This
            // happens, for instance, when a subclass assigned StreamId inside CreateStream and
            // then threw.
            if (StreamId != 0)
            {
                if (!_streamReady)
                {
                    throw new System.InvalidOperationException("Stream initialization failed; free the retained stream before retrying");
                }
                return StreamId;
            }
            StreamId = CreateStream();
            // Zero is the BASS failure handle, so the last BASS error code goes into the message.
            if (StreamId == 0)
            {
                throw new System.SystemException($"BASS stream creation for {this} failed: {Bass.BASS_ErrorGetCode()}");
            }
            _streamReady = true;
            ZContexts.Debug(Log, "[BASS] created stream {stream}", this);
            return StreamId;
        }

        protected bool SetStreamGain(int streamId, float gain)
        {
            // BASS 2.4 stream volume has a 0-2 range; 1 is unity. Chordzy's
            // 0-1 mix gain therefore doubles when applied to one stream.
            if (!Bass.BASS_ChannelSetAttribute(streamId, BASSAttribute.BASS_ATTRIB_VOL, gain * 2f))
            {
                ZContexts.Warning(Log, $"BASS_ChannelSetAttribute({streamId}, BASSAttribute.BASS_ATTRIB_VOL, {gain}) failed: {Bass.BASS_ErrorGetCode()}");
                return false;
            }
            return true;
        }

        public virtual void Register()
        {
            if (AudioVideo.Mixer == null)
            {
                ZContexts.Warning(Log, "[BASS] cannot register a stream without a mixer");
                return;
            }
            AudioVideo.Mixer.AddStream(this);
        }

        public virtual void FreeStream()
        {
            if (StreamId != 0)
            {
                ZContexts.Debug(Log, "[BASS] freeing {stream}", this);
                Speaker?.RemoveStream(this);
                if (!Bass.BASS_StreamFree(StreamId))
                {
                    BASSError code = Bass.BASS_ErrorGetCode();
                    // A handle that BASS has already released counts as freed.
                    if (code != BASSError.BASS_ERROR_HANDLE)
                    {
                        throw new System.SystemException($"BASS_StreamFree failed: {code}");
                    }
                }
                // Reached only after a successful free or an already-released handle; a thrown
                // error leaves StreamId and the ready flag as they were.
                StreamId = 0;
                _streamReady = false;
            }
        }

        public override void Dispose()
        {
            FreeStream();
            base.Dispose();
        }

        public virtual UniTask Update() => UniTask.CompletedTask;

        /// <summary>
        /// For a class named BassNetFmSynth holding handle 5, this yields &lt;FmSynth#5 /&gt;.
        /// </summary>
        public override string ToString() => $"<{GetType().Name.Replace("BassNet", "")}#{StreamId} />";
    }
}
