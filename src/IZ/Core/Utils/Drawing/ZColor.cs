namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// An 8-bit RGBA colour.
    /// </summary>
    public readonly record struct ZColor(byte R, byte G, byte B, byte A = 255)
    {
        public static ZColor Black => new(0, 0, 0);

        public static ZColor Red => new(255, 0, 0);

        public static ZColor Green => new(0, 128, 0);

        public static ZColor Blue => new(0, 0, 255);

        public static ZColor Purple => new(128, 0, 128);

        public ZColor WithAlpha(byte alpha) => new(R, G, B, alpha);

        /// <summary>
        /// "#rrggbb", or "#rrggbbaa" with the alpha.
        /// </summary>
        public string ToHex(bool withAlpha = false) =>
            withAlpha ? $"#{R:x2}{G:x2}{B:x2}{A:x2}" : $"#{R:x2}{G:x2}{B:x2}";
    }
}
