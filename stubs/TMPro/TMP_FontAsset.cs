// Stand-in for TMPro.TMP_FontAsset: a text font built from a font file, with its face metrics.
using UnityEngine;
using UnityEngine.TextCore;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        private const float SamplingPointSize = 90;

        public Font sourceFontFile { get; private set; }

        public FaceInfo faceInfo { get; private set; }

        internal FontFile Metrics { get; private set; }

        public static TMP_FontAsset CreateFontAsset(Font font)
        {
            if (font == null)
            {
                return null;
            }
            var metrics = font.Metrics;
            float scale = SamplingPointSize / metrics.UnitsPerEm;
            var asset = CreateInstance<TMP_FontAsset>();
            asset.name = font.name;
            asset.sourceFontFile = font;
            asset.Metrics = metrics;
            asset.faceInfo = new FaceInfo
            {
                familyName = font.name,
                pointSize = SamplingPointSize,
                ascentLine = metrics.Ascender * scale,
                descentLine = metrics.Descender * scale,
                lineHeight = (metrics.Ascender - metrics.Descender + metrics.LineGap) * scale
            };
            return asset;
        }
    }
}
