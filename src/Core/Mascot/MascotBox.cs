using System;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// A box in rig units: X and Y its lower left corner, W and H its size, y pointing up.
    /// </summary>
    public class MascotBox
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double W { get; set; }
        public double H { get; set; }

        public double Right() => X + W;

        public double Top() => Y + H;

        public MascotBox Union(MascotBox other)
        {
            var x = Math.Min(X, other.X);
            var y = Math.Min(Y, other.Y);
            return new MascotBox
            {
                X = x,
                Y = y,
                W = Math.Max(Right(), other.Right()) - x,
                H = Math.Max(Top(), other.Top()) - y,
            };
        }
    }
}
