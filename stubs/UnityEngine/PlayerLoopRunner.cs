// Stand-in for the engine's player loop: the main thread's frame loop (posted work, Start, Update, coroutines, LateUpdate, end of frame, destroys) and its SynchronizationContext.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum PlayerLoopPhase
    {
        Update,
        LateUpdate,
        EndOfFrame
    }

    public static class PlayerLoopRunner
    {
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Waiting = new List<Coroutine>();
        private static readonly List<Coroutine> WaitingEndOfFrame = new List<Coroutine>();
        private static readonly List<Object> Destroys = new List<Object>();
        private static readonly object PhaseLock = new object();
        private static readonly Dictionary<PlayerLoopPhase, List<Func<bool>>> Phases = Enum.GetValues(typeof(PlayerLoopPhase)).Cast<PlayerLoopPhase>().ToDictionary(p => p, p => new List<Func<bool>>());

        private static MainThreadContext _context;
        private static Thread _mainThread;
        private static volatile bool _quitRequested;

        /// <summary>The main thread's context; posts run inside the next frame.</summary>
        public static SynchronizationContext Context => _context;

        public static bool IsMainThread => Thread.CurrentThread == _mainThread;

        public static bool IsRunning { get; private set; }

        /// <summary>Makes the calling thread the engine's main thread and installs its SynchronizationContext.</summary>
        public static void Install()
        {
            _mainThread = Thread.CurrentThread;
            _context ??= new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(_context);
            Time.Start();
            RunInitializers(t => t != RuntimeInitializeLoadType.AfterSceneLoad);
        }

        private static bool _sceneLoaded;

        private static void RunInitializers(Func<RuntimeInitializeLoadType, bool> which)
        {
            var entry = Assembly.GetEntryAssembly();
            if (entry == null)
            {
                return;
            }
            var assemblies = new List<Assembly> { entry };
            for (int i = 0; i < assemblies.Count; i++)
            {
                foreach (var name in assemblies[i].GetReferencedAssemblies())
                {
                    if (name.Name.StartsWith("System", StringComparison.Ordinal) || name.Name.StartsWith("Microsoft", StringComparison.Ordinal) || assemblies.Any(a => a.GetName().Name == name.Name))
                    {
                        continue;
                    }
                    try
                    {
                        assemblies.Add(Assembly.Load(name));
                    }
                    catch (Exception e) when (e is System.IO.FileNotFoundException || e is BadImageFormatException)
                    {
                    }
                }
            }
            var methods = new List<(RuntimeInitializeLoadType, MethodInfo)>();
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attribute != null && which(attribute.loadType) && method.GetParameters().Length == 0)
                        {
                            methods.Add((attribute.loadType, method));
                        }
                    }
                }
            }
            var order = new[] { RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSplashScreen, RuntimeInitializeLoadType.BeforeSceneLoad, RuntimeInitializeLoadType.AfterSceneLoad };
            foreach (var (_, method) in methods.OrderBy(m => Array.IndexOf(order, m.Item1)))
            {
                Guard(() => method.Invoke(null, null));
            }
        }

        /// <summary>Runs frames at Application.targetFrameRate until Application.Quit or the token.</summary>
        public static void Run(CancellationToken cancellation = default)
        {
            if (_mainThread == null)
            {
                Install();
            }
            IsRunning = true;
            var clock = Stopwatch.StartNew();
            try
            {
                while (!_quitRequested && !cancellation.IsCancellationRequested)
                {
                    var frameStart = clock.Elapsed;
                    RunFrame();
                    // In this stub, a targetFrameRate of zero or less paces frames at 60 a second.
                    // Unity on desktop platforms instead treats the default of -1 as rendering as
                    // fast as it can.
                    int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                    var wait = TimeSpan.FromSeconds(1.0 / rate) - (clock.Elapsed - frameStart);
                    if (wait > TimeSpan.Zero && !_quitRequested)
                    {
                        Thread.Sleep(wait);
                    }
                }
            }
            finally
            {
                IsRunning = false;
            }
            Shutdown();
        }

        internal static void RequestQuit() => _quitRequested = true;

        /// <summary>Runs one frame.</summary>
        public static void RunFrame()
        {
            if (_mainThread == null)
            {
                Install();
            }
            Time.BeginFrame();
            if (!_sceneLoaded)
            {
                _sceneLoaded = true;
                RunInitializers(t => t == RuntimeInitializeLoadType.AfterSceneLoad);
            }
            _context.RunPending();
            foreach (var b in Snapshot())
            {
                if (!b.Started && b.EnableCalled && !b.IsDestroyed)
                {
                    Guard(b.CallStart);
                }
            }
            foreach (var b in Snapshot())
            {
                if (b.EnableCalled && !b.IsDestroyed)
                {
                    Guard(b.CallUpdate);
                }
            }
            RunPhase(PlayerLoopPhase.Update);
            ResumeCoroutines(Waiting);
            foreach (var b in Snapshot())
            {
                if (b.EnableCalled && !b.IsDestroyed)
                {
                    Guard(b.CallLateUpdate);
                }
            }
            RunPhase(PlayerLoopPhase.LateUpdate);
            ResumeCoroutines(WaitingEndOfFrame);
            RunPhase(PlayerLoopPhase.EndOfFrame);
            ProcessDestroys();
            Time.EndFrame();
        }

        /// <summary>Adds a step that runs each frame in the phase until it returns false. Any thread.</summary>
        public static void AddStep(PlayerLoopPhase phase, Func<bool> step)
        {
            lock (PhaseLock)
            {
                Phases[phase].Add(step);
            }
        }

        /// <summary>Runs the action inside the next frame on the main thread. Any thread.</summary>
        public static void Post(Action action)
        {
            if (_context == null)
            {
                action();
            }
            else
            {
                _context.Post(_ => action(), null);
            }
        }

        internal static void Register(MonoBehaviour b)
        {
            if (!Behaviours.Contains(b))
            {
                Behaviours.Add(b);
            }
        }

        internal static void Unregister(MonoBehaviour b) => Behaviours.Remove(b);

        internal static void Schedule(Coroutine c, bool endOfFrame) => (endOfFrame ? WaitingEndOfFrame : Waiting).Add(c);

        internal static void Unschedule(Coroutine c)
        {
            Waiting.Remove(c);
            WaitingEndOfFrame.Remove(c);
        }

        internal static void QueueDestroy(Object obj) => Destroys.Add(obj);

        internal static void BroadcastFocus(bool focus)
        {
            foreach (var b in Snapshot())
            {
                if (b.EnableCalled && !b.IsDestroyed)
                {
                    Guard(() => b.CallApplicationFocus(focus));
                }
            }
        }

        private static MonoBehaviour[] Snapshot() => Behaviours.ToArray();

        private static void RunPhase(PlayerLoopPhase phase)
        {
            Func<bool>[] steps;
            lock (PhaseLock)
            {
                steps = Phases[phase].ToArray();
            }
            foreach (var step in steps)
            {
                bool keep;
                try
                {
                    keep = step();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    keep = true;
                }
                if (!keep)
                {
                    lock (PhaseLock)
                    {
                        Phases[phase].Remove(step);
                    }
                }
            }
        }

        private static void ResumeCoroutines(List<Coroutine> list)
        {
            foreach (var c in list.ToArray())
            {
                if (c.Done)
                {
                    list.Remove(c);
                }
                else if (c.Ready())
                {
                    list.Remove(c);
                    c.Step();
                }
            }
        }

        private static void ProcessDestroys()
        {
            while (Destroys.Count > 0)
            {
                var batch = Destroys.ToArray();
                Destroys.Clear();
                foreach (var obj in batch)
                {
                    Guard(() => Object.DestroyNow(obj));
                }
            }
        }

        private static void Shutdown()
        {
            foreach (var b in Snapshot())
            {
                if (!b.IsDestroyed)
                {
                    Guard(b.CallApplicationQuit);
                }
            }
            Application.RaiseQuitting();
            foreach (var go in Object.AllLive<GameObject>().Where(g => g.transform.parent == null))
            {
                Guard(() => Object.DestroyNow(go));
            }
            _context.RunPending();
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private sealed class MainThreadContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<(SendOrPostCallback, object)> _queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                _queue.Enqueue((d, state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim();
                Exception failure = null;
                Post(_ =>
                {
                    try
                    {
                        d(state);
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                }, null);
                done.Wait();
                if (failure != null)
                {
                    throw new TargetInvocationException(failure);
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            internal void RunPending()
            {
                int count = _queue.Count;
                for (int i = 0; i < count && _queue.TryDequeue(out var item); i++)
                {
                    var (callback, state) = item;
                    Guard(() => callback(state));
                }
            }
        }
    }
}
