// Stand-in for UnityEngine.Gradient: colour and alpha keys evaluated along 0..1.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Gradient
    {
        private GradientColorKey[] _colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        private GradientAlphaKey[] _alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

        public GradientColorKey[] colorKeys
        {
            get => (GradientColorKey[])_colorKeys.Clone();
            set => _colorKeys = value.OrderBy(k => k.time).ToArray();
        }

        public GradientAlphaKey[] alphaKeys
        {
            get => (GradientAlphaKey[])_alphaKeys.Clone();
            set => _alphaKeys = value.OrderBy(k => k.time).ToArray();
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            var c = Sample(_colorKeys.Select(k => (k.time, k.color)).ToArray(), time, Color.Lerp, Color.white);
            float a = Sample(_alphaKeys.Select(k => (k.time, k.alpha)).ToArray(), time, Mathf.Lerp, 1f);
            return new Color(c.r, c.g, c.b, a);
        }

        internal Gradient Copy() => new Gradient { _colorKeys = (GradientColorKey[])_colorKeys.Clone(), _alphaKeys = (GradientAlphaKey[])_alphaKeys.Clone() };

        internal void SetEnd(int end, Color color)
        {
            int c = end == 0 ? 0 : _colorKeys.Length - 1;
            int a = end == 0 ? 0 : _alphaKeys.Length - 1;
            if (c >= 0)
            {
                _colorKeys[c].color = color;
            }
            if (a >= 0)
            {
                _alphaKeys[a].alpha = color.a;
            }
        }

        private static T Sample<T>((float time, T value)[] keys, float time, Func<T, T, float, T> lerp, T fallback)
        {
            if (keys.Length == 0)
            {
                return fallback;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    return lerp(keys[i - 1].value, keys[i].value, span <= 0 ? 1 : (time - keys[i - 1].time) / span);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }
}
