// Stand-in for UnityEngine.InputSystem.InputDevice: a named input device (mouse, keyboard, touch).
namespace UnityEngine.InputSystem
{
    public class InputDevice
    {
        private static int _nextId;

        public InputDevice(string name)
        {
            this.name = name;
            deviceId = System.Threading.Interlocked.Increment(ref _nextId);
        }

        public string name { get; }

        public int deviceId { get; }

        public override string ToString() => name;
    }
}
