// Stand-in for UnityEngine.Events.UnityEventBase: a list of listeners called in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        protected void Add(Delegate listener)
        {
            if (listener == null)
            {
                return;
            }
            lock (_listeners)
            {
                _listeners.Add(listener);
            }
        }

        protected void Remove(Delegate listener)
        {
            lock (_listeners)
            {
                int index = _listeners.LastIndexOf(listener);
                if (index >= 0)
                {
                    _listeners.RemoveAt(index);
                }
            }
        }

        protected Delegate[] Listeners()
        {
            lock (_listeners)
            {
                return _listeners.ToArray();
            }
        }
    }
}
