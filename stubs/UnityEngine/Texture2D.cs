// Stand-in for UnityEngine.Texture2D: an RGBA32 pixel image in memory (rows bottom-up as in the engine), with PNG encode and PNG/JPEG decode.
using System;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        private Color32[] _pixels;
        private int _width;
        private int _height;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Resize(width, height);
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain)
        {
        }

        public TextureFormat format { get; private set; }

        public override int width
        {
            get => _width;
            set => throw new NotSupportedException("Texture2D width is read-only");
        }

        public override int height
        {
            get => _height;
            set => throw new NotSupportedException("Texture2D height is read-only");
        }

        public bool Reinitialize(int width, int height)
        {
            Resize(width, height);
            return true;
        }

        private void Resize(int width, int height)
        {
            _width = Math.Max(width, 0);
            _height = Math.Max(height, 0);
            _pixels = new Color32[_width * _height];
        }

        public Color32[] GetPixels32() => (Color32[])_pixels.Clone();

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != _pixels.Length)
            {
                throw new ArgumentException("SetPixels32 called with invalid number of pixels in the array");
            }
            Array.Copy(colors, _pixels, colors.Length);
        }

        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge here, while Unity clamps or
        /// repeats them according to wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y) => _pixels[Math.Clamp(y, 0, _height - 1) * _width + Math.Clamp(x, 0, _width - 1)];

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < _width && y < _height)
            {
                _pixels[y * _width + x] = color;
            }
        }

        /// <summary>
        /// Formats other than RGB24, Alpha8 and ARGB32 are read as four RGBA bytes per pixel in
        /// this stub, not in their real Unity layout.
        /// </summary>
        public void LoadRawTextureData(byte[] data)
        {
            int channels = format == TextureFormat.RGB24 ? 3 : format == TextureFormat.Alpha8 ? 1 : 4;
            if (data.Length < _pixels.Length * channels)
            {
                throw new ArgumentException("LoadRawTextureData: not enough data provided (will result in overread).");
            }
            for (int i = 0; i < _pixels.Length; i++)
            {
                int o = i * channels;
                _pixels[i] = format switch
                {
                    TextureFormat.RGB24 => new Color32(data[o], data[o + 1], data[o + 2], 255),
                    TextureFormat.Alpha8 => new Color32(255, 255, 255, data[o]),
                    TextureFormat.ARGB32 => new Color32(data[o + 1], data[o + 2], data[o + 3], data[o]),
                    _ => new Color32(data[o], data[o + 1], data[o + 2], data[o + 3])
                };
            }
        }

        /// <summary>
        /// Always four RGBA bytes per pixel and a single level, unlike Unity, which returns the
        /// texture's own format and its mip levels.
        /// </summary>
        public byte[] GetRawTextureData()
        {
            var data = new byte[_pixels.Length * 4];
            for (int i = 0; i < _pixels.Length; i++)
            {
                var p = _pixels[i];
                data[i * 4] = p.r;
                data[i * 4 + 1] = p.g;
                data[i * 4 + 2] = p.b;
                data[i * 4 + 3] = p.a;
            }
            return data;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            var from = RenderTexture.active;
            // This stub throws when no RenderTexture is active, whereas Unity then reads from the
            // screen.
            if (from == null)
            {
                throw new InvalidOperationException("ReadPixels needs an active RenderTexture");
            }
            var src = from.Target();
            for (int y = 0; y < (int)source.height; y++)
            {
                int sy = (int)source.y + y, dy = destY + y;
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, dx = destX + x;
                    if (sx >= 0 && sy >= 0 && sx < from.width && sy < from.height && dx >= 0 && dy >= 0 && dx < _width && dy < _height)
                    {
                        _pixels[dy * _width + dx] = src[sy * from.width + sx];
                    }
                }
            }
        }

        /// <summary>
        /// Empty here, while Unity uploads pixel changes to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// makeNoLongerReadable is ignored in this stub; in Unity, true frees the CPU copy and
        /// later pixel reads fail.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false)
        {
        }

        public bool LoadImage(byte[] data) => LoadImage(data, false);

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (!PngCodec.TryDecode(data, out int w, out int h, out var rgbaTopDown) && !JpegCodec.TryDecode(data, out w, out h, out rgbaTopDown))
            {
                Resize(8, 8);
                for (int i = 0; i < _pixels.Length; i++)
                {
                    _pixels[i] = new Color32(255, 0, 255, 255);
                }
                return false;
            }
            format = TextureFormat.RGBA32;
            Resize(w, h);
            for (int y = 0; y < h; y++)
            {
                int src = (h - 1 - y) * w * 4;
                for (int x = 0; x < w; x++, src += 4)
                {
                    _pixels[y * w + x] = new Color32(rgbaTopDown[src], rgbaTopDown[src + 1], rgbaTopDown[src + 2], rgbaTopDown[src + 3]);
                }
            }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var rgba = new byte[_width * _height * 4];
            for (int y = 0; y < _height; y++)
            {
                int dst = (_height - 1 - y) * _width * 4;
                for (int x = 0; x < _width; x++, dst += 4)
                {
                    var p = _pixels[y * _width + x];
                    rgba[dst] = p.r;
                    rgba[dst + 1] = p.g;
                    rgba[dst + 2] = p.b;
                    rgba[dst + 3] = p.a;
                }
            }
            return PngCodec.Encode(_width, _height, rgba);
        }
    }
}
