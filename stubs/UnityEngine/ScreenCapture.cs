// Stand-in for UnityEngine.ScreenCapture: a screenshot of the frame, painted by whatever draws to the screen (the UI panels).
using System;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        /// <summary>Painters of the screen, in drawing order; each paints onto the texture (bottom-up rows).</summary>
        internal static event Action<Texture2D> Paint;

        public static Texture2D CaptureScreenshotAsTexture()
        {
            var texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
            var pixels = texture.GetPixels32();
            var background = new Color32(0, 0, 0, 255);
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = background;
            }
            texture.SetPixels32(pixels);
            Paint?.Invoke(texture);
            texture.Apply();
            return texture;
        }
    }
}
