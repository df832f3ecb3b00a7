using System;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// Where an animation's frames fall in time, and what part of the rig a presentation shows.
    /// </summary>
    public static class MascotSampling
    {
        /// <summary>
        /// Frames at the animation's rate from its start to its end; a looping animation leaves
        /// out the last, which is its first again. Never fewer than one.
        /// </summary>
        public static int Frames(MascotAnimation animation)
        {
            if (animation.Duration <= 0 || animation.Fps <= 0) return 1;
            var frames = (int) Math.Round(animation.Duration * animation.Fps);
            return animation.Loop ? Math.Max(1, frames) : frames + 1;
        }

        public static double TimeOf(MascotAnimation animation, int frame)
        {
            if (animation.Fps <= 0) return 0;
            return Math.Min(frame / animation.Fps, Math.Max(0, animation.Duration));
        }

        /// <summary>
        /// The frame's part of the measured box, widened about its centre to the markup's aspect
        /// so the drawing is not stretched. A frame without area shows the whole box.
        /// </summary>
        public static MascotBox View(MascotBox measured, MascotFrame frame, int width, int height)
        {
            double x = measured.X, y = measured.Y, w = measured.W, h = measured.H;
            if (frame.W > 0 && frame.H > 0)
            {
                x += frame.X * measured.W;
                y += frame.Y * measured.H;
                w = frame.W * measured.W;
                h = frame.H * measured.H;
            }
            if (width <= 0 || height <= 0 || w <= 0 || h <= 0) return new MascotBox { X = x, Y = y, W = w, H = h };
            var aspect = (double) width / height;
            if (w / h < aspect)
            {
                var wider = h * aspect;
                x -= (wider - w) / 2;
                w = wider;
            }
            else
            {
                var taller = w / aspect;
                y -= (taller - h) / 2;
                h = taller;
            }
            return new MascotBox { X = x, Y = y, W = w, H = h };
        }
    }
}
