// Stand-in for UnityEngine.RenderTexture: a pixel target that cameras and command buffers draw into.
using System;

namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private int _width;
        private int _height;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            _width = width;
            _height = height;
            this.depth = depth;
            this.format = format;
        }

        public static RenderTexture active { get; set; }

        /// <summary>
        /// Changing the width or height drops the pixels, so the next Create or draw allocates
        /// again at the new size. Unity instead refuses to resize a render texture that is already
        /// created.
        /// </summary>
        public override int width
        {
            get => _width;
            set
            {
                _width = value;
                Pixels = null;
            }
        }

        public override int height
        {
            get => _height;
            set
            {
                _height = value;
                Pixels = null;
            }
        }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; }

        internal Color32[] Pixels { get; private set; }

        public bool IsCreated() => Pixels != null;

        public bool Create()
        {
            if (Pixels == null || Pixels.Length != _width * _height)
            {
                Pixels = new Color32[Math.Max(0, _width * _height)];
            }
            return true;
        }

        public void Release() => Pixels = null;

        internal Color32[] Target()
        {
            Create();
            return Pixels;
        }
    }
}
