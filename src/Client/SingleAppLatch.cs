using System;

namespace Veldetro.Client
{
    /// <summary>
    /// Builds a single application instance on first request. A request made while
    /// that instance is still being constructed gets the instance that was handed
    /// over through <see cref="Constructing"/> instead of building a second one.
    /// </summary>
    /// <typeparam name="T">The application type.</typeparam>
    public sealed class SingleAppLatch<T> where T : class
    {
        private readonly object _gate = new object();
        /// <summary>
        /// Volatile, so a thread reading outside the lock sees a fully published instance.
        /// </summary>
        private volatile T _built;
        private T _constructing;
        private bool _building;
        private bool _reported;

        /// <summary>
        /// Called once, with the handed-over instance and the current stack trace, the
        /// first time the instance is requested during its own construction.
        /// </summary>
        public Action<T, string> OnReentered { get; set; }

        public T Get(Func<T> create)
        {
            // The hot path is one volatile read.
            T built = _built;
            if (built != null)
            {
                return built;
            }
            lock (_gate)
            {
                if (_built != null)
                {
                    // Another thread built it while this one waited for the lock.
                    return _built;
                }
                // The lock is reentrant on the same thread, so a reentrant call from inside
                // create() reaches this branch. Other threads wait at the lock instead.
                if (_building)
                {
                    // Requested from inside the construction: hand over the instance
                    // being built instead of building another.
                    return Reentered();
                }
                _building = true;
                try
                {
                    // If create() throws, _built stays null and a later Get tries again.
                    _built = create();
                }
                finally
                {
                    _building = false;
                    // Clearing the staged instance stops a reference to it from lingering after
                    // construction, whether that construction succeeded or failed.
                    _constructing = null;
                }
                return _built;
            }
        }

        /// <summary>
        /// Hands over the instance under construction, so requests made during its
        /// construction can receive it.
        /// </summary>
        public void Constructing(T app)
        {
            lock (_gate)
            {
                _constructing = app;
            }
        }

        private T Reentered()
        {
            T constructing = _constructing;
            // This happens when the instance is requested before its constructor called
            // Constructing.
            if (constructing == null)
            {
                throw new InvalidOperationException(
                    typeof(T).Name + " was requested while its base constructor ran, before it could hand itself over");
            }
            T staged = constructing;
            // Called only under _gate, so the flag is read and set without a race.
            if (!_reported)
            {
                // Reported once only.
                _reported = true;
                OnReentered?.Invoke(staged, Environment.StackTrace);
            }
            return staged;
        }
    }

    /// <summary>
    /// Returns a stored member, or otherwise the instance its constructor handed over
    /// while still being built.
    /// </summary>
    /// <typeparam name="T">The member type.</typeparam>
    public sealed class ConstructionHandover<T> where T : class
    {
        private volatile T _latest;

        /// <summary>Records the instance under construction.</summary>
        public void Constructing(T member)
        {
            // Without a lock the last caller wins; the value is never cleared.
            _latest = member;
        }

        /// <summary>
        /// The stored member if there is one, otherwise the instance recorded by Constructing.
        /// </summary>
        /// <returns>Stored member; otherwise the instance given to Constructing.</returns>
        /// <exception cref="InvalidOperationException">Nothing was stored and nothing was handed over.</exception>
        public T Latest(T stored)
        {
            if (stored != null)
            {
                return stored;
            }
            T latest = _latest;
            if (latest == null)
            {
                throw new InvalidOperationException(
                    typeof(T).Name + " was requested before its constructor handed itself over");
            }
            return latest;
        }
    }
}
