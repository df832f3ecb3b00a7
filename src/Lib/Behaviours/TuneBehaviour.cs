/*
 * Base behaviour that gives a component a cached context and logger, and a RectTransform lookup.
 * It also gives a Start coroutine that waits for app startup and pool hooks that free nested
 * pooled children. Disabling it triggers a sweep of dead objects' cached data, and Dispose drops
 * the context so the next access creates a new one.
 */
namespace Lib.Behaviours
{
    using System;
    using System.Collections;
    using Audio.Midi.VirtualKeyboard;
    using Cysharp.Threading.Tasks;
    using IZ.Core.Contexts;
    using IZ.Core.Observability.Logging;
    using Lib.Utils;
    using UnityEngine;

    public class TuneBehaviour : MonoBehaviour, IPoolablePrefab
    {
        private IZContext? _context;
        public IZContext Context => _context ??= this.GetZContext();
        protected TuneUnity Tune => TuneUnity.Singleton;
        protected VirtualKeyboardController VirtualKeyboard => Tune.AppFlow.VirtualKeyboard;
        public MonoBehaviour MonoBehaviour => this;
        public IZLogger Log => Context.Log;
        public RectTransform RectTransform => this.GetRectTransform();
        protected bool IsStarted { get; private set; }

        protected virtual IEnumerator Start()
        {
            // Converts the startup task to a UniTask and then to a coroutine, so IsStarted becomes
            // true only after TuneUnity has started.
            yield return TuneUnity.Singleton.AwaitStart().ToUniTask().ToCoroutine();
            IsStarted = true;
        }

        public virtual void EnterPool() => this.FreeAllPools();
        public virtual void ExitPool() { }

        private void OnDisable() => this.gameObject.GarbageCollect();

        /// <summary>
        /// The context is disposed only if it implements IDisposable. Clearing the field makes the
        /// Context property fetch it again through GetZContext.
        /// </summary>
        public virtual void Dispose()
        {
            (_context as IDisposable)?.Dispose();
            _context = null;
        }
    }
}
