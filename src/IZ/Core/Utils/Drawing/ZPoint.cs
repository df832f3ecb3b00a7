namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// A point that can be moved in place.
    /// </summary>
    public class ZPoint
    {
        public ZPoint()
        {
        }

        public ZPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public override string ToString() => $"({X}, {Y})";
    }
}
