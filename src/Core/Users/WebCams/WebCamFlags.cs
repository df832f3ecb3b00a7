/*
 * Bit flags for a webcam's lens types and capabilities, combined in one uint with None as zero.
 */
using System;

namespace Veldetro.Core.Users.WebCams
{
    [Flags]
    public enum WebCamFlags : uint
    {
        None = 0,
        WideAngle = 1 << 0,
        UltraWideAngle = 1 << 1,
        Telephoto = 1 << 2,
        ColorAndDepth = 1 << 3,
        IsAutoFocusSupported = 1 << 4,
        IsFrontFacing = 1 << 5
    }
}
