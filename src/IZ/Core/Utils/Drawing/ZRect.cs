/*
 * Stores a rectangle as a mutable ZPoint and ZSize. X, Y, Width and Height read and write through
 * those objects, and the edge properties allow negative sizes.
 */
using System;

namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// A rectangle whose position and size can be changed in place. Y grows upwards, so the top is
    /// the larger Y.
    /// </summary>
    public class ZRect
    {
        public ZRect(float x, float y, float width, float height)
        {
            Position = new ZPoint(x, y);
            Size = new ZSize(width, height);
        }

        public ZPoint Position { get; set; }

        public ZSize Size { get; set; }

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

        /// <summary>
        /// Min and max handle a negative height: Y 10 with Height -4 gives MinY 6 and Top 10.
        /// </summary>
        public float MinY => Math.Min(Y, Y + Height);

        public float Top => Math.Max(Y, Y + Height);

        public float Right => Math.Max(X, X + Width);

        public float MinX => Math.Min(X, X + Width);

        /// <summary>
        /// Builds a new point and size from the values, leaving this rectangle unchanged.
        /// </summary>
        public ZRect WithY(float y) => new ZRect(X, y, Width, Height);

        /// <summary>
        /// The comparisons are strict, so rectangles that only share an edge do not overlap.
        /// </summary>
        public bool OverlapsWith(ZRect other) =>
            MinX < other.Right && other.MinX < Right && MinY < other.Top && other.MinY < Top;

        public override string ToString() => $"[{X}, {Y}, {Width}x{Height}]";
    }
}
