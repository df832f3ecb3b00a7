// Stand-in for Unity.WebRTC's media tracks: a local video track fed from a texture.
using System;
using UnityEngine;

namespace Unity.WebRTC
{
    public enum TrackKind
    {
        Audio,
        Video
    }

    public abstract class MediaStreamTrack : IDisposable
    {
        protected MediaStreamTrack(TrackKind kind)
        {
            Kind = kind;
            Id = Guid.NewGuid().ToString("N");
        }

        public TrackKind Kind { get; }

        public string Id { get; }

        public bool Enabled { get; set; } = true;

        public virtual void Dispose()
        {
        }
    }

    public class VideoStreamTrack : MediaStreamTrack
    {
        public VideoStreamTrack(Texture texture) : base(TrackKind.Video)
        {
            Texture = texture;
        }

        public Texture Texture { get; private set; }

        /// <summary>
        /// Dispose only drops the texture here, whereas Unity.WebRTC's track also frees its native
        /// track.
        /// </summary>
        public override void Dispose() => Texture = null;
    }
}
