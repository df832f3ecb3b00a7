// Stands in for Unity UI Toolkit's events: EventBase and its pooled subclasses (pointer, mouse, click, wheel, key, navigation, focus, change, geometry, panel attach/detach).
using System;

namespace UnityEngine.UIElements
{
    public enum PropagationPhase
    {
        None,
        TrickleDown,
        AtTarget,
        DefaultActionAtTarget,
        BubbleUp,
        DefaultAction
    }

    public delegate void EventCallback<in TEventType>(TEventType evt);

    public abstract class EventBase : IDisposable
    {
        protected EventBase()
        {
            timestamp = (long)(Time.realtimeSinceStartupAsDouble * 1000);
        }

        public long timestamp { get; private set; }
        public IEventHandler target { get; set; }
        public IEventHandler currentTarget { get; internal set; }
        public PropagationPhase propagationPhase { get; internal set; }
        public bool bubbles { get; protected set; }
        public bool tricklesDown { get; protected set; }
        public bool isPropagationStopped { get; private set; }
        public bool isDefaultPrevented { get; private set; }

        internal virtual bool SkipsDisabled => false;

        internal virtual void LocalizeTo(Vector2 origin)
        {
        }

        public void StopPropagation() => isPropagationStopped = true;

        public void PreventDefault() => isDefaultPrevented = true;

        /// <summary>
        /// Does nothing, whereas Unity returns the event to its pool.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    public abstract class EventBase<T> : EventBase where T : EventBase<T>, new()
    {
        /// <summary>
        /// Makes a new instance on each call with no pooling, unlike Unity.
        /// </summary>
        public static T GetPooled()
        {
            T e = new T();
            e.Init();
            return e;
        }

        protected virtual void Init()
        {
            bubbles = true;
            tricklesDown = true;
        }
    }

    public abstract class PanelChangedEventBase<T> : EventBase<T> where T : PanelChangedEventBase<T>, new()
    {
        public IPanel originPanel { get; private set; }
        public IPanel destinationPanel { get; private set; }

        protected override void Init()
        {
            bubbles = false;
            tricklesDown = false;
        }

        internal static T GetPooled(IPanel origin, IPanel destination)
        {
            T e = GetPooled();
            e.originPanel = origin;
            e.destinationPanel = destination;
            return e;
        }
    }

    public sealed class AttachToPanelEvent : PanelChangedEventBase<AttachToPanelEvent>
    {
    }

    public sealed class DetachFromPanelEvent : PanelChangedEventBase<DetachFromPanelEvent>
    {
    }

    public sealed class GeometryChangedEvent : EventBase<GeometryChangedEvent>
    {
        public Rect oldRect { get; private set; }
        public Rect newRect { get; private set; }

        protected override void Init()
        {
            bubbles = false;
            tricklesDown = false;
        }

        public static GeometryChangedEvent GetPooled(Rect oldRect, Rect newRect)
        {
            GeometryChangedEvent e = GetPooled();
            e.oldRect = oldRect;
            e.newRect = newRect;
            return e;
        }
    }

    public class ChangeEvent<T> : EventBase<ChangeEvent<T>>
    {
        public T previousValue { get; protected set; }
        public T newValue { get; protected set; }

        protected override void Init()
        {
            bubbles = true;
            tricklesDown = true;
        }

        public static ChangeEvent<T> GetPooled(T previousValue, T newValue)
        {
            ChangeEvent<T> e = GetPooled();
            e.previousValue = previousValue;
            e.newValue = newValue;
            return e;
        }
    }

    public abstract class FocusEventBase<T> : EventBase<T> where T : FocusEventBase<T>, new()
    {
        public Focusable relatedTarget { get; protected set; }

        internal static T GetPooled(IEventHandler target, Focusable relatedTarget)
        {
            T e = GetPooled();
            e.target = target;
            e.relatedTarget = relatedTarget;
            return e;
        }
    }

    public sealed class FocusOutEvent : FocusEventBase<FocusOutEvent>
    {
    }

    public sealed class FocusInEvent : FocusEventBase<FocusInEvent>
    {
    }

    public interface IPointerEvent
    {
        int pointerId { get; }
        string pointerType { get; }
        Vector3 position { get; }
        Vector3 localPosition { get; }
        int button { get; }
    }

    public static class PointerType
    {
        public const string mouse = "mouse";
        public const string touch = "touch";
    }

    public static class PointerId
    {
        public const int mousePointerId = 0;
    }

    public abstract class PointerEventBase<T> : EventBase<T>, IPointerEvent where T : PointerEventBase<T>, new()
    {
        public int pointerId { get; protected set; }
        public string pointerType { get; protected set; } = PointerType.mouse;
        public int button { get; protected set; }
        public Vector3 position { get; protected set; }
        public Vector3 localPosition { get; internal set; }

        internal override bool SkipsDisabled => true;

        internal override void LocalizeTo(Vector2 origin) => localPosition = new Vector3(position.x - origin.x, position.y - origin.y, 0);

        /// <summary>
        /// Copies only the position and button, so pointerId stays 0, the mouse id; Unity also
        /// copies modifiers, click count and other pointer data.
        /// </summary>
        public static T GetPooled(Event systemEvent)
        {
            T e = GetPooled();
            if (systemEvent != null)
            {
                e.position = systemEvent.mousePosition;
                e.localPosition = systemEvent.mousePosition;
                e.button = systemEvent.button;
            }
            return e;
        }

        internal static T At(Vector2 position, int button = 0)
        {
            T e = GetPooled();
            e.position = position;
            e.localPosition = position;
            e.button = button;
            return e;
        }
    }

    public sealed class PointerDownEvent : PointerEventBase<PointerDownEvent>
    {
    }

    public sealed class PointerUpEvent : PointerEventBase<PointerUpEvent>
    {
    }

    public sealed class PointerMoveEvent : PointerEventBase<PointerMoveEvent>
    {
    }

    public sealed class PointerCancelEvent : PointerEventBase<PointerCancelEvent>
    {
    }

    public sealed class PointerEnterEvent : PointerEventBase<PointerEnterEvent>
    {
        protected override void Init()
        {
            bubbles = false;
            tricklesDown = true;
        }
    }

    public sealed class PointerLeaveEvent : PointerEventBase<PointerLeaveEvent>
    {
        protected override void Init()
        {
            bubbles = false;
            tricklesDown = true;
        }
    }

    public sealed class ClickEvent : PointerEventBase<ClickEvent>
    {
    }

    public sealed class PointerCaptureOutEvent : EventBase<PointerCaptureOutEvent>
    {
        public int pointerId { get; internal set; }
        public IEventHandler relatedTarget { get; internal set; }
    }

    public interface IMouseEvent
    {
        Vector2 mousePosition { get; }
    }

    public abstract class MouseEventBase<T> : EventBase<T>, IMouseEvent where T : MouseEventBase<T>, new()
    {
        public Vector2 mousePosition { get; protected set; }

        internal override bool SkipsDisabled => true;

        /// <summary>
        /// Copies only the mouse position, whereas Unity also copies the button, modifiers and
        /// click data.
        /// </summary>
        public static T GetPooled(Event systemEvent)
        {
            T e = GetPooled();
            if (systemEvent != null)
                e.mousePosition = systemEvent.mousePosition;
            return e;
        }
    }

    public sealed class MouseEnterEvent : MouseEventBase<MouseEnterEvent>
    {
        protected override void Init()
        {
            bubbles = false;
            tricklesDown = true;
        }
    }

    public sealed class MouseLeaveEvent : MouseEventBase<MouseLeaveEvent>
    {
        protected override void Init()
        {
            bubbles = false;
            tricklesDown = true;
        }
    }

    public sealed class WheelEvent : MouseEventBase<WheelEvent>
    {
        public Vector3 delta { get; private set; }

        public static new WheelEvent GetPooled(Event systemEvent)
        {
            WheelEvent e = MouseEventBase<WheelEvent>.GetPooled(systemEvent);
            if (systemEvent != null)
                e.delta = new Vector3(systemEvent.delta.x, systemEvent.delta.y, 0);
            return e;
        }
    }

    public abstract class KeyboardEventBase<T> : EventBase<T> where T : KeyboardEventBase<T>, new()
    {
        public char character { get; protected set; }
        public KeyCode keyCode { get; protected set; }

        internal override bool SkipsDisabled => true;

        public static T GetPooled(char c, KeyCode keyCode)
        {
            T e = GetPooled();
            e.character = c;
            e.keyCode = keyCode;
            return e;
        }
    }

    public sealed class KeyDownEvent : KeyboardEventBase<KeyDownEvent>
    {
    }

    public sealed class KeyUpEvent : KeyboardEventBase<KeyUpEvent>
    {
    }

    public abstract class NavigationEventBase<T> : EventBase<T> where T : NavigationEventBase<T>, new()
    {
        internal override bool SkipsDisabled => true;
    }

    public sealed class NavigationSubmitEvent : NavigationEventBase<NavigationSubmitEvent>
    {
    }

    public sealed class NavigationMoveEvent : NavigationEventBase<NavigationMoveEvent>
    {
        public enum Direction
        {
            None,
            Left,
            Up,
            Right,
            Down,
            Next,
            Previous
        }

        public Direction direction { get; internal set; }

    }
}
