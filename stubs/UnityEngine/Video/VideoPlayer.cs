// Stand-in for UnityEngine.Video.VideoPlayer: has no video decoder, so Prepare reports an error on the next frame and the caller falls back.
namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        public event EventHandler prepareCompleted;

        public event EventHandler loopPointReached;

        public event ErrorEventHandler errorReceived;

        public bool playOnAwake { get; set; } = true;

        public bool isLooping { get; set; }

        public VideoSource source { get; set; }

        public string url { get; set; }

        public VideoRenderMode renderMode { get; set; }

        public VideoAudioOutputMode audioOutputMode { get; set; }

        public RenderTexture targetTexture { get; set; }

        public bool isPrepared { get; private set; }

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Unity decodes the clip and raises prepareCompleted. This stub never sets isPrepared and
        /// only posts errorReceived, which is skipped if the player is destroyed or url changes
        /// first.
        /// </summary>
        public void Prepare()
        {
            var requested = url;
            PlayerLoopRunner.Post(() =>
            {
                if (this && url == requested)
                {
                    errorReceived?.Invoke(this, "VideoPlayer cannot play " + requested + ": no video decoder is available");
                }
            });
        }

        /// <summary>
        /// In Unity, Play starts playback, but here it only calls Prepare, so isPlaying never
        /// becomes true.
        /// </summary>
        public void Play()
        {
            if (!isPrepared)
            {
                Prepare();
            }
        }

        public void Pause() => isPlaying = false;

        public void Stop() => isPlaying = false;
    }

    public enum VideoSource
    {
        VideoClip,
        Url
    }

    public enum VideoRenderMode
    {
        CameraFarPlane,
        CameraNearPlane,
        RenderTexture,
        MaterialOverride,
        APIOnly
    }

    public enum VideoAudioOutputMode
    {
        None,
        AudioSource,
        Direct,
        APIOnly
    }
}
