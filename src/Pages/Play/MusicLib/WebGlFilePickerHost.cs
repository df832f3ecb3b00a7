using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Pages.Play.MusicLib
{
    /// <summary>
    /// Opens the browser's own file dialog and reads the bytes it picked out
    /// of WASM memory.
    ///
    /// The browser answers through SendMessage on the object named
    /// ObjectName, so that name is the contract both ends keep.
    /// </summary>
    public class WebGlFilePickerHost : MonoBehaviour
    {
        public const string ObjectName = "WebGlFilePickerHost";

        /// <summary>Only the score shapes are offered.</summary>
        public const string ScoreAccept = ".xml,.musicxml,.mxl,.mid,.midi,application/xml,audio/midi";

        public static WebGlFilePickerHost Instance { get; private set; }

        /// <summary>The continuation of a PickOnce request; null when the
        /// answer goes to the events.</summary>
        private Action<string, byte[]> _once;

        /// <summary>
        /// A file that came back, its name and its bytes.
        /// </summary>
        public event Action<string, byte[]> Picked;

        public event Action<string> Oversized;

        public event Action Cancelled;

        public static WebGlFilePickerHost Ensure()
        {
            if (Instance != null) return Instance;
            var go = new GameObject(ObjectName);
            DontDestroyOnLoad(go);
            return go.AddComponent<WebGlFilePickerHost>();
        }

        private void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }
            Instance = this;
            // The browser calls the fixed name with SendMessage.
            gameObject.name = ObjectName;
        }

        private void OnDestroy()
        {
            if (Instance == this) Instance = null;
        }

        /// <summary>
        /// Opens the browser's dialog for one score file; the answer arrives
        /// through OnScoreFile asynchronously, once the user picks or declines.
        /// </summary>
        public void Pick()
        {
            _once = null;
            Open(ScoreAccept, 10 * 1024 * 1024);
        }

        /// <summary>
        /// Opens a dialog for exactly one continuation.
        /// </summary>
        public void PickOnce(string accept, int maxBytes, Action<string, byte[]> picked)
        {
            _once = picked;
            Open(accept, maxBytes);
        }

        private void Open(string accept, int maxBytes)
        {
#if UNITY_WEBGL && !UNITY_EDITOR
            WebGlOpenScoreFile(gameObject.name, accept, maxBytes);
#endif
        }

        /// <summary>The browser's answer, named for the SendMessage call and
        /// so never invoked by hand. Empty means the dialog closed without a
        /// file; "over\n"+name means one was picked but refused; otherwise
        /// "offset\nlength\nname" with the pointer into this module's
        /// memory.</summary>
        public void OnScoreFile(string payload)
        {
            var once = _once;
            void Cancel()
            {
                // A request that was opened is never left waiting on a reply.
                if (once != null) once("", null);
                else Cancelled?.Invoke();
            }
            _once = null;
            if (string.IsNullOrEmpty(payload))
            {
                Cancel();
                return;
            }
            if (payload.StartsWith("over\n", StringComparison.Ordinal))
            {
                if (once != null) once(payload.Substring(5), null);
                else Oversized?.Invoke(payload.Substring(5));
                return;
            }
            int comma = payload.IndexOf('\n');
            int second = comma < 0 ? -1 : payload.IndexOf('\n', comma + 1);
            if (comma < 0 || second < 0)
            {
                Cancel();
                return;
            }
            if (!int.TryParse(payload.Substring(0, comma), out int offset)
                || !int.TryParse(payload.Substring(comma + 1, second - comma - 1), out int length)
                || length < 0)
            {
                Cancel();
                return;
            }
            byte[] bytes = new byte[length];
            if (length > 0) Marshal.Copy(new IntPtr(offset), bytes, 0, length);
            string name = payload.Substring(second + 1);
            if (once != null) once(name, bytes);
            else Picked?.Invoke(name, bytes);
        }

#if UNITY_WEBGL && !UNITY_EDITOR
        [DllImport("__Internal")]
        private static extern void WebGlOpenScoreFile(string host, string accept, int maxBytes);
#endif
    }
}
