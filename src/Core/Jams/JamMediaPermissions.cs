using System;
using System.Threading.Tasks;

namespace Veldetro.Core.Jams
{
    /// <summary>
    /// A call may need a microphone, a camera, or both; asking for the camera when
    /// nothing can film is a second prompt the learner has to answer for nothing.
    /// </summary>
    public static class JamMediaPermissions
    {
        public static async Task EnsureAsync(string selectedWebCam, Func<Task> microphone, Func<Task> camera)
        {
            // The microphone is always asked for first; the camera only once a webcam is selected,
            // and never if the microphone request throws.
            await microphone();
            if (!string.IsNullOrWhiteSpace(selectedWebCam)) await camera();
        }
    }
}
