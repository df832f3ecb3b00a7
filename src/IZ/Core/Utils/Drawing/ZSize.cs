namespace IZ.Core.Utils.Drawing
{
    public struct ZSize
    {
        public ZSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public ZSize WithScale(float scale) => new(Width * scale, Height * scale);

        public override string ToString() => $"{Width}x{Height}";
    }
}
