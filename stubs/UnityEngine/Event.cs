// Stand-in for UnityEngine.Event: an immediate-mode input event (type, mouse position, delta, key).
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Event, this has no static current event or modifier keys.
    /// </summary>
    public class Event
    {
        public EventType type { get; set; }

        public Vector2 mousePosition { get; set; }

        public Vector2 delta { get; set; }

        public KeyCode keyCode { get; set; }

        public char character { get; set; }

        public int button { get; set; }

        public int clickCount { get; set; }
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6
    }
}
