// Stand-in for UnityEngine.Coroutine: a running IEnumerator stepped by the frame loop (null = next frame, nested enumerators, yield instructions).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour _owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waitingOn;
        private int _waitingSince;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            Root = routine;
            _stack.Push(routine);
        }

        internal IEnumerator Root { get; }

        internal bool Done { get; private set; }

        internal void Stop()
        {
            if (!Done)
            {
                Done = true;
                _stack.Clear();
                PlayerLoopRunner.Unschedule(this);
            }
        }

        internal bool Ready()
        {
            if (_waitingOn == null && Time.frameCount <= _waitingSince)
            {
                return false;
            }
            switch (_waitingOn)
            {
                case WaitForSeconds w:
                    return Time.time >= w.Until;
                case WaitForSecondsRealtime w:
                    return Time.realtimeSinceStartupAsDouble >= w.Until;
                case Coroutine c:
                    return c.Done;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        internal void Step()
        {
            while (!Done)
            {
                if (_stack.Count == 0)
                {
                    Finish();
                    return;
                }
                var top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, _owner);
                    Finish();
                    return;
                }
                if (!moved)
                {
                    _stack.Pop();
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds w)
                {
                    w.Until = Time.time + w.Seconds;
                }
                else if (current is WaitForSecondsRealtime r)
                {
                    r.Until = Time.realtimeSinceStartupAsDouble + r.Seconds;
                }
                _waitingOn = current;
                _waitingSince = Time.frameCount;
                PlayerLoopRunner.Schedule(this, current is WaitForEndOfFrame);
                return;
            }
        }

        private void Finish()
        {
            Done = true;
            _owner.CoroutineFinished(this);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        internal float Seconds { get; }

        internal float Until { get; set; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time)
        {
            Seconds = time;
        }

        internal float Seconds { get; }

        internal double Until { get; set; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }
}
