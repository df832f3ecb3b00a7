using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Engraving.Engravings
{
    internal static class EngravingSizes
    {
        /// <summary>
        /// The size of the box around the engravings. A line's size is its signed extent, so both of
        /// its ends count.
        /// </summary>
        public static ZSize GetSize(IEnumerable<IEngravedObject> engravings)
        {
            var list = engravings.Where(e => e != null && e.Position != null && e.Size != null).ToList();
            if (list.Count == 0) return new ZSize(0, 0);
            var minX = list.Min(e => Math.Min(e.Position.X, e.Position.X + e.Size.Width));
            var maxX = list.Max(e => Math.Max(e.Position.X, e.Position.X + e.Size.Width));
            var minY = list.Min(e => Math.Min(e.Position.Y, e.Position.Y + e.Size.Height));
            var maxY = list.Max(e => Math.Max(e.Position.Y, e.Position.Y + e.Size.Height));
            return new ZSize(maxX - minX, maxY - minY);
        }
    }
}
