// Stand-in for Unity.WebRTC's asynchronous operations: yield instructions that finish on a later frame.
using UnityEngine;

namespace Unity.WebRTC
{
    public class RTCSessionDescriptionAsyncOperation : CustomYieldInstruction
    {
        public bool IsDone { get; internal set; }

        public bool IsError { get; internal set; }

        /// <summary>
        /// Error is a plain string here, not Unity.WebRTC's RTCError.
        /// </summary>
        public string Error { get; internal set; }

        public RTCSessionDescription Desc { get; internal set; }

        public override bool keepWaiting => !IsDone;
    }

    public class RTCSetSessionDescriptionAsyncOperation : CustomYieldInstruction
    {
        public bool IsDone { get; internal set; }

        public bool IsError { get; internal set; }

        public string Error { get; internal set; }

        public override bool keepWaiting => !IsDone;
    }
}
