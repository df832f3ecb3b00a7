namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// A rectangle whose position and size can be changed in place.
    /// </summary>
    public class ZRect
    {
        public ZPoint Position;

        public ZSize Size;

        public ZRect(float x, float y, float width, float height)
        {
            Position = new ZPoint(x, y);
            Size = new ZSize(width, height);
        }

        public float X
        {
            get => Position.X;
            set => Position.X = value;
        }

        public float Y
        {
            get => Position.Y;
            set => Position.Y = value;
        }

        public float Width
        {
            get => Size.Width;
            set => Size.Width = value;
        }

        public float Height
        {
            get => Size.Height;
            set => Size.Height = value;
        }

        public float MinY => Height < 0 ? Y + Height : Y;

        public override string ToString() => $"[{X}, {Y}, {Width}x{Height}]";
    }
}
