// Stands in for Unity UI Toolkit's element scheduler: IVisualElementScheduler, IVisualElementScheduledItem and TimerState, run by the panels' update.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine.UIElements
{
    public struct TimerState
    {
        public long start { get; set; }
        public long now { get; set; }
        public long deltaTime => now - start;
    }

    public interface IVisualElementScheduledItem
    {
        VisualElement element { get; }
        bool isActive { get; }
        void Resume();
        void Pause();
        void ExecuteLater(long delayMs);
        IVisualElementScheduledItem StartingIn(long delayMs);
        IVisualElementScheduledItem Every(long intervalMs);
        IVisualElementScheduledItem Until(Func<bool> stopCondition);
        IVisualElementScheduledItem ForDuration(long durationMs);
    }

    public interface IVisualElementScheduler
    {
        IVisualElementScheduledItem Execute(Action<TimerState> timerUpdateEvent);
        IVisualElementScheduledItem Execute(Action updateEvent);
    }

    internal sealed class Scheduler : IVisualElementScheduler
    {
        private static readonly Stopwatch Clock = Stopwatch.StartNew();
        /// <summary>
        /// One static list holds the scheduled items of every element in every panel, and UpdateAll
        /// ticks them together against one Stopwatch clock, whereas Unity keeps a scheduler per
        /// panel. An item whose element has no panel stays in the list but is skipped on each
        /// update.
        /// </summary>
        private static readonly List<ScheduledItem> Active = new();

        private readonly VisualElement _owner;

        internal Scheduler(VisualElement owner)
        {
            _owner = owner;
        }

        internal static long Now => Clock.ElapsedMilliseconds;

        public IVisualElementScheduledItem Execute(Action<TimerState> timerUpdateEvent) => Schedule(timerUpdateEvent);

        public IVisualElementScheduledItem Execute(Action updateEvent) => Schedule(_ => updateEvent());

        private ScheduledItem Schedule(Action<TimerState> action)
        {
            ScheduledItem item = new ScheduledItem(_owner, action);
            item.Resume();
            return item;
        }

        internal static void Add(ScheduledItem item)
        {
            if (!Active.Contains(item))
                Active.Add(item);
        }

        internal static void Remove(ScheduledItem item) => Active.Remove(item);

        internal static void UpdateAll()
        {
            long now = Now;
            foreach (ScheduledItem item in Active.ToArray())
            {
                if (!item.isActive || item.element.panel == null)
                    continue;
                PlayerLoopRunner.Guard(() => item.Tick(now));
            }
        }

        internal sealed class ScheduledItem : IVisualElementScheduledItem
        {
            private readonly Action<TimerState> _action;
            private Func<bool> _until;
            private long _delay;
            private long _interval = -1;
            private long _duration = -1;
            private long _startedAt;
            private long _lastRun;
            private bool _hasRun;

            internal ScheduledItem(VisualElement element, Action<TimerState> action)
            {
                this.element = element;
                _action = action;
            }

            public VisualElement element { get; }
            public bool isActive { get; private set; }

            public void Resume()
            {
                isActive = true;
                _startedAt = Now;
                _lastRun = _startedAt;
                _hasRun = false;
                Add(this);
            }

            public void Pause()
            {
                isActive = false;
                Remove(this);
            }

            public void ExecuteLater(long delayMs)
            {
                _delay = delayMs;
                Resume();
            }

            public IVisualElementScheduledItem StartingIn(long delayMs)
            {
                _delay = delayMs;
                return this;
            }

            public IVisualElementScheduledItem Every(long intervalMs)
            {
                _interval = Math.Max(0, intervalMs);
                return this;
            }

            public IVisualElementScheduledItem Until(Func<bool> stopCondition)
            {
                _until = stopCondition;
                return this;
            }

            public IVisualElementScheduledItem ForDuration(long durationMs)
            {
                _duration = durationMs;
                return this;
            }

            internal void Tick(long now)
            {
                if (_until != null && _until())
                {
                    Pause();
                    return;
                }
                if (_duration >= 0 && now - _startedAt > _delay + _duration)
                {
                    Pause();
                    return;
                }
                if (!_hasRun)
                {
                    if (now - _startedAt < _delay)
                        return;
                }
                else if (now - _lastRun < Math.Max(0, _interval))
                    return;
                TimerState state = new TimerState { start = _lastRun, now = now };
                _lastRun = now;
                _hasRun = true;
                if (_interval < 0 && _until == null && _duration < 0)
                    Pause();
                _action(state);
            }
        }
    }
}
