namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// The part of the measured box a presentation shows, as fractions of that box from its lower
    /// left corner.
    /// </summary>
    public class MascotFrame
    {
        public MascotPresentation Presentation { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double W { get; set; }
        public double H { get; set; }
    }
}
