// Stand-in for UnityEngine.Networking.DownloadHandler and DownloadHandlerBuffer: keep a response body in memory.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public abstract class DownloadHandler : IDisposable
    {
        private byte[] _data;

        public bool isDone { get; private set; }

        public string error { get; protected set; }

        public byte[] data => _data;

        /// <summary>
        /// Unity uses the response charset and gives an empty string, not null, when there is no
        /// data.
        /// </summary>
        public string text => _data == null ? null : Encoding.UTF8.GetString(_data);

        internal void Receive(byte[] body)
        {
            _data = body;
            isDone = true;
        }

        public virtual void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
