// Stand-in for UnityEngine.WebCamTexture: camera capture; this host has no camera drivers, so no devices are listed and Play on an unknown name does not start.
using System;

namespace UnityEngine
{
    public sealed class WebCamTexture : Texture
    {
        private Color32[] _pixels = Array.Empty<Color32>();

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
            this.requestedFPS = requestedFPS;
            width = 16;
            height = 16;
        }

        /// <summary>
        /// Unity lists the attached cameras, but this list is always empty, so Play always logs an
        /// error and never starts.
        /// </summary>
        public static WebCamDevice[] devices => Array.Empty<WebCamDevice>();

        public string deviceName { get; }

        public int requestedWidth { get; }

        public int requestedHeight { get; }

        public float requestedFPS { get; }

        public bool isPlaying { get; private set; }

        public bool didUpdateThisFrame => false;

        public void Play()
        {
            if (Array.FindIndex(devices, d => d.name == deviceName) < 0)
            {
                Debug.LogError("Could not start graph: no camera named " + deviceName);
                return;
            }
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;

        /// <summary>
        /// Unity returns the current frame's pixels, but this is always an empty array whatever
        /// width and height report.
        /// </summary>
        public Color32[] GetPixels32() => (Color32[])_pixels.Clone();
    }

    public struct WebCamDevice
    {
        public string name { get; set; }

        public bool isFrontFacing { get; set; }

        public WebCamKind kind { get; set; }

        public bool isAutoFocusPointSupported { get; set; }

        public Resolution[] availableResolutions { get; set; }
    }

    public enum WebCamKind
    {
        WideAngle = 1,
        Telephoto = 2,
        ColorAndDepth = 3,
        UltraWideAngle = 4
    }
}
