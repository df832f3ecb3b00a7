/*
 * Converts between the byte-based ZColor and Unity's float Color, and caches each ZColor's Unity
 * form.
 */
using System.Collections.Concurrent;
using IZ.Core.Utils.Drawing;
using UnityEngine;

namespace Lib.Utils
{
    public static class Colors
    {
        private static readonly ConcurrentDictionary<ZColor, Color> _colors = new ConcurrentDictionary<ZColor, Color>();

        public static Color ToUnityColor(this ZColor col)
        {
            // Each channel is divided by 255, so 128 becomes about 0.502; results are memoized per
            // ZColor in a cache that is never cleared.
            return _colors.GetOrAdd(col, (c) => new Color(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f));
        }

        public static ZColor ToSharedColor(this Color c)
        {
            // Channels are clamped to 0..1 and then truncated, so 0.999 gives 254 and only 1.0
            // gives 255.
            return new ZColor(
                (byte)(Mathf.Clamp01(c.r) * 255),
                (byte)(Mathf.Clamp01(c.g) * 255),
                (byte)(Mathf.Clamp01(c.b) * 255),
                (byte)(Mathf.Clamp01(c.a) * 255)
                );
        }
    }
}
