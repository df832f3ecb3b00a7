/*
 * A width and height pair whose scaling and rounding return new sizes instead of changing this
 * one.
 */
using System;

namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// A size that can be changed in place.
    /// </summary>
    public class ZSize
    {
        public ZSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public ZSize WithScale(float scale) => new(Width * scale, Height * scale);

        /// <summary>
        /// MathF.Round sends halves to even: 2.5 becomes 2, 3.5 becomes 4.
        /// </summary>
        public ZSize Rounded() => new(MathF.Round(Width), MathF.Round(Height));

        public override string ToString() => $"{Width}x{Height}";
    }
}
