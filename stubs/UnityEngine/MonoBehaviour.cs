// Stand-in for UnityEngine.MonoBehaviour: script components with the engine's lifecycle messages and coroutines.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly ConcurrentDictionary<(Type, string), MethodInfo> Messages = new ConcurrentDictionary<(Type, string), MethodInfo>();

        private readonly List<Coroutine> _coroutines = new List<Coroutine>();

        internal bool Started { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            _coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null)
            {
                return;
            }
            routine.Stop();
            _coroutines.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in _coroutines.ToArray())
            {
                if (c.Root == routine)
                {
                    StopCoroutine(c);
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (var c in _coroutines.ToArray())
            {
                c.Stop();
            }
            _coroutines.Clear();
        }

        internal void CoroutineFinished(Coroutine coroutine) => _coroutines.Remove(coroutine);

        internal override void CallAwake() => SendMessageToSelf("Awake");

        internal override void OnEnabledByEngine()
        {
            PlayerLoopRunner.Register(this);
            SendMessageToSelf("OnEnable");
        }

        internal override void OnDisabledByEngine()
        {
            PlayerLoopRunner.Unregister(this);
            SendMessageToSelf("OnDisable");
        }

        internal override void OnOwnerDeactivated()
        {
            StopAllCoroutines();
            base.OnOwnerDeactivated();
        }

        internal override void OnDestroyedByEngine()
        {
            StopAllCoroutines();
            PlayerLoopRunner.Unregister(this);
            if (Awoken)
            {
                SendMessageToSelf("OnDestroy");
            }
        }

        internal void CallStart()
        {
            Started = true;
            var result = SendMessageToSelf("Start");
            if (result is IEnumerator routine && !IsDestroyed && gameObject.activeInHierarchy)
            {
                StartCoroutine(routine);
            }
        }

        internal void CallUpdate() => SendMessageToSelf("Update");

        internal void CallLateUpdate() => SendMessageToSelf("LateUpdate");

        internal void CallApplicationFocus(bool focus) => SendMessageToSelf("OnApplicationFocus", focus);

        internal void CallApplicationPause(bool pause) => SendMessageToSelf("OnApplicationPause", pause);

        internal void CallApplicationQuit() => SendMessageToSelf("OnApplicationQuit");

        internal bool HasMessage(string message) => FindMessage(GetType(), message) != null;

        private object SendMessageToSelf(string message, object arg = null)
        {
            var method = FindMessage(GetType(), message);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, this);
                return null;
            }
        }

        private static MethodInfo FindMessage(Type type, string message) => Messages.GetOrAdd((type, message), key =>
        {
            for (var t = key.Item1; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != key.Item2 || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    var parameters = m.GetParameters();
                    bool takesFlag = key.Item2 == "OnApplicationFocus" || key.Item2 == "OnApplicationPause";
                    if (takesFlag ? parameters.Length == 1 && parameters[0].ParameterType == typeof(bool) : parameters.Length == 0)
                    {
                        return m;
                    }
                }
            }
            return null;
        });
    }
}
