using System;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// Plays the catalog's animations on one presentation of a config. Until something plays, and
    /// after a reset, it shows the poster: the config's default animation at its start.
    /// </summary>
    public class MascotPlayer
    {
        private bool _playing;
        private Action _done;

        public MascotPlayer(MascotCatalog catalog, MascotConfig config, MascotPresentation presentation)
        {
            Catalog = catalog;
            Config = config;
            Presentation = presentation;
        }

        public MascotCatalog Catalog { get; }
        public MascotConfig Config { get; }
        public MascotPresentation Presentation { get; }

        public string AnimationId { get; private set; }

        /// <summary>
        /// Seconds into the animation. A looping animation keeps counting; the rig wraps it.
        /// </summary>
        public double Time { get; private set; }

        public bool ShowsPoster { get; private set; } = true;

        /// <summary>
        /// Why the last Play did not start, or null.
        /// </summary>
        public string Failure { get; private set; }

        /// <summary>
        /// Starts the animation from its beginning; <paramref name="done"/> runs when a
        /// non-looping one reaches its end. An unknown id leaves whatever showed and sets
        /// <see cref="Failure"/>.
        /// </summary>
        public void Play(string id, Action done)
        {
            if (Catalog.Animation(id) == null)
            {
                Failure = "no animation " + id;
                return;
            }
            Failure = null;
            AnimationId = id;
            Time = 0;
            ShowsPoster = false;
            _playing = true;
            _done = done;
        }

        public void Tick(double seconds)
        {
            if (!_playing) return;
            var animation = Catalog.Animation(AnimationId);
            if (animation == null)
            {
                Stop();
                return;
            }
            Time += seconds;
            if (animation.Loop || Time < animation.Duration) return;
            Time = animation.Duration;
            var done = _done;
            Stop();
            done?.Invoke();
        }

        /// <summary>
        /// Holds the current frame.
        /// </summary>
        public void Stop()
        {
            _playing = false;
            _done = null;
        }

        public void Reset()
        {
            Stop();
            AnimationId = null;
            Time = 0;
            ShowsPoster = true;
            Failure = null;
        }
    }
}
