/*
 * Converts the four named page sizes to inch dimensions, then to engraving units (1000 per inch,
 * times scale) or PDF points (72 per inch), rounded.
 */
using System;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving
{
    public static class PageSizeExtensions
    {
        // 1 inch = 1000 engraving pixels, because it's nice to work in.
        public const float EngravingScale = 1000;
        public const float PointScale = 72;

        public static ZSize ToInchSize(this PageSize pageSize)
        {
            if (pageSize == PageSize.Letter)
            {
                return new ZSize(8.5f, 11f);
            }

            if (pageSize == PageSize.Legal)
            {
                return new ZSize(8.5f, 14f);
            }

            if (pageSize == PageSize.Tabloid)
            {
                return new ZSize(11, 17);
            }

            if (pageSize == PageSize.Orchestral)
            {
                return new ZSize(9, 12);
            }

            // Any other PageSize value throws rather than defaulting.
            throw new ArgumentException($"Unknown page size: {pageSize}");
        }

        /// <summary>
        /// Letter at scale 1 gives 8500 by 11000; at scale 0.5 it gives 4250 by 5500.
        /// </summary>
        public static ZSize ToEngravingSize(this PageSize pageSize, float scale = 1)
        {
            return pageSize.ToInchSize().WithScale(EngravingScale * scale).Rounded();
        }

        public static ZSize ToPointSize(this PageSize pageSize)
        {
            // Letter gives 612 by 792 points.
            return pageSize.ToInchSize().WithScale(PointScale).Rounded();
        }
    }
}
