namespace IZ.Core.Utils.Drawing
{
    public struct ZPoint
    {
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
