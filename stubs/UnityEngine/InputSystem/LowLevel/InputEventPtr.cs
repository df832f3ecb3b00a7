// Stand-in for UnityEngine.InputSystem.LowLevel.InputEventPtr: one input event's kind, device and time.
namespace UnityEngine.InputSystem.LowLevel
{
    public readonly struct InputEventPtr
    {
        public InputEventPtr(string type, int deviceId, double time)
        {
            this.type = type;
            this.deviceId = deviceId;
            this.time = time;
        }

        public string type { get; }

        public int deviceId { get; }

        public double time { get; }

        public bool valid => type != null;
    }
}
