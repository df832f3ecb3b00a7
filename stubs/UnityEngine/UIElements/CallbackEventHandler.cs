// Stands in for Unity UI Toolkit's event handling: IEventHandler, CallbackEventHandler (callback registration, trickle-down and bubble-up dispatch) and pointer capture.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public enum TrickleDown
    {
        NoTrickleDown,
        TrickleDown
    }

    public interface IEventHandler
    {
        void SendEvent(EventBase e);
        void HandleEvent(EventBase evt);
    }

    public abstract class CallbackEventHandler : IEventHandler
    {
        private sealed class Registration
        {
            public Type EventType;
            public Delegate Callback;
            public TrickleDown Phase;
            public Action<EventBase> Invoke;
            public bool Removed;
        }

        private List<Registration> _callbacks;

        public void RegisterCallback<TEventType>(EventCallback<TEventType> callback, TrickleDown useTrickleDown = TrickleDown.NoTrickleDown) where TEventType : EventBase<TEventType>, new()
        {
            if (callback == null)
                throw new ArgumentException("callback parameter is null");
            if (Find(typeof(TEventType), callback, useTrickleDown) != null)
                return;
            (_callbacks ??= new()).Add(new Registration { EventType = typeof(TEventType), Callback = callback, Phase = useTrickleDown, Invoke = e => callback((TEventType)e) });
        }

        public void UnregisterCallback<TEventType>(EventCallback<TEventType> callback, TrickleDown useTrickleDown = TrickleDown.NoTrickleDown) where TEventType : EventBase<TEventType>, new()
            => Unregister(typeof(TEventType), callback, useTrickleDown);

        private void Unregister(Type eventType, Delegate callback, TrickleDown phase)
        {
            Registration existing = Find(eventType, callback, phase);
            if (existing == null)
                return;
            existing.Removed = true;
            _callbacks.Remove(existing);
        }

        private Registration Find(Type eventType, Delegate callback, TrickleDown phase)
        {
            if (_callbacks == null)
                return null;
            foreach (Registration r in _callbacks)
                if (!r.Removed && r.EventType == eventType && r.Phase == phase && Equals(r.Callback, callback))
                    return r;
            return null;
        }

        public abstract void SendEvent(EventBase e);

        void IEventHandler.HandleEvent(EventBase evt) => HandleEventAtPhase(evt, evt.propagationPhase);

        internal void HandleEventAtPhase(EventBase evt, PropagationPhase phase)
        {
            evt.currentTarget = this;
            evt.propagationPhase = phase;
            switch (phase)
            {
                case PropagationPhase.TrickleDown:
                    Invoke(evt, TrickleDown.TrickleDown);
                    break;
                case PropagationPhase.BubbleUp:
                    Invoke(evt, TrickleDown.NoTrickleDown);
                    break;
                case PropagationPhase.AtTarget:
                    Invoke(evt, null);
                    break;
                case PropagationPhase.DefaultActionAtTarget:
                    ExecuteDefaultActionAtTarget(evt);
                    break;
                case PropagationPhase.DefaultAction:
                    ExecuteDefaultAction(evt);
                    break;
            }
        }

        private void Invoke(EventBase evt, TrickleDown? phase)
        {
            if (_callbacks == null || _callbacks.Count == 0)
                return;
            Type type = evt.GetType();
            Registration[] snapshot = _callbacks.ToArray();
            foreach (TrickleDown pass in phase.HasValue ? new[] { phase.Value } : new[] { TrickleDown.TrickleDown, TrickleDown.NoTrickleDown })
            {
                foreach (Registration r in snapshot)
                {
                    if (r.Removed || r.Phase != pass || r.EventType != type)
                        continue;
                    r.Invoke(evt);
                }
            }
        }

        protected virtual void ExecuteDefaultActionAtTarget(EventBase evt)
        {
        }

        protected virtual void ExecuteDefaultAction(EventBase evt)
        {
        }
    }

    public static class PointerCaptureHelper
    {
        private static readonly Dictionary<int, IEventHandler> Captures = new();

        /// <summary>
        /// Sends a PointerCaptureOutEvent only to the previous holder, while Unity also sends a
        /// PointerCaptureEvent to the new one.
        /// </summary>
        public static void CapturePointer(this IEventHandler handler, int pointerId)
        {
            Captures.TryGetValue(pointerId, out IEventHandler previous);
            if (previous == handler)
                return;
            Captures[pointerId] = handler;
            if (previous is VisualElement old)
            {
                using PointerCaptureOutEvent outEvt = PointerCaptureOutEvent.GetPooled();
                outEvt.pointerId = pointerId;
                outEvt.relatedTarget = handler;
                old.SendEvent(outEvt);
            }
        }

        public static bool HasPointerCapture(this IEventHandler handler, int pointerId)
            => Captures.TryGetValue(pointerId, out IEventHandler captured) && captured == handler;

        public static void ReleasePointer(this IEventHandler handler, int pointerId)
        {
            if (!HasPointerCapture(handler, pointerId))
                return;
            Captures.Remove(pointerId);
            if (handler is VisualElement element)
            {
                using PointerCaptureOutEvent outEvt = PointerCaptureOutEvent.GetPooled();
                outEvt.pointerId = pointerId;
                element.SendEvent(outEvt);
            }
        }

        internal static IEventHandler GetCapturingElement(int pointerId)
            => Captures.TryGetValue(pointerId, out IEventHandler captured) ? captured : null;

        internal static void ReleaseAll(VisualElement element)
        {
            foreach (KeyValuePair<int, IEventHandler> pair in new List<KeyValuePair<int, IEventHandler>>(Captures))
                if (pair.Value == element)
                    Captures.Remove(pair.Key);
        }
    }
}
