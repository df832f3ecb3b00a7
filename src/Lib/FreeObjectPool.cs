/*
 * Pools objects for reuse. ClaimObject pops a free object or calls the subclass's Create, then
 * records it as busy. FreeObject moves a busy object back onto the free stack. Unity objects
 * destroyed meanwhile are skipped when claiming and pruned from the busy list by GetBusy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;

namespace Lib
{
    /// <summary>
    /// Keeps freed objects for reuse: a claim takes a free object when there is one, else creates
    /// one. Engine objects destroyed while pooled are dropped.
    /// </summary>
    public abstract class FreeObjectPool<TObj> : LogicBase, IPool
    {
        private readonly Stack<object> _free = new Stack<object>();
        private readonly List<object> _busy = new List<object>();

        protected FreeObjectPool(IZContext context) : base(context)
        {
        }

        public virtual Type ObjectType => typeof(TObj);

        protected abstract TObj Create();

        protected virtual object ClaimFreeObject()
        {
            while (_free.Count > 0)
            {
                var obj = _free.Pop();
                if (!IsDestroyed(obj))
                    return obj;
            }

            return null;
        }

        public object ClaimObject()
        {
            var obj = ClaimFreeObject() ?? Create();
            _busy.Add(obj);
            return obj;
        }

        public virtual void FreeObject(object obj)
        {
            // An object this pool does not hold as busy is ignored, including one freed a second
            // time.
            if (!_busy.Remove(obj))
                return;
            _free.Push(obj);
        }

        public IEnumerable<T> GetBusy<T>()
        {
            _busy.RemoveAll(IsDestroyed);
            return _busy.OfType<T>().ToList();
        }

        /// <summary>
        /// Unity overloads ==, so a destroyed engine object equals null even though the reference
        /// is still set.
        /// </summary>
        private static bool IsDestroyed(object obj) => obj is UnityEngine.Object engineObject && engineObject == null;
    }
}
