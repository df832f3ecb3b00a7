namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// One of the rig's animations: its duration in seconds, and the frame rate it was keyed at.
    /// </summary>
    public class MascotAnimation
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public double Duration { get; set; }
        public bool Loop { get; set; }
        public double Fps { get; set; } = 30;
    }
}
