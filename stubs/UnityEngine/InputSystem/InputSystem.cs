// Stand-in for UnityEngine.InputSystem.InputSystem: the stream of input events the UI receives.
using System;
using UnityEngine.InputSystem.LowLevel;

namespace UnityEngine.InputSystem
{
    public static class InputSystem
    {
        public static event Action<InputEventPtr, InputDevice> onEvent;

        /// <summary>Reports one input event from a device (raised by whatever delivers pointer and key input).</summary>
        internal static void Report(InputEventPtr eventPtr, InputDevice device) => onEvent?.Invoke(eventPtr, device);
    }
}
