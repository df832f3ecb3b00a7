// Stand-in for Cysharp.Threading.Tasks.Triggers.AsyncDestroyTrigger: a hidden component whose token is cancelled when its game object is destroyed.
using System.Threading;
using UnityEngine;

namespace Cysharp.Threading.Tasks.Triggers
{
    public sealed class AsyncDestroyTrigger : MonoBehaviour
    {
        private readonly CancellationTokenSource _destroyed = new CancellationTokenSource();
        private bool _watched;

        public CancellationToken CancellationToken
        {
            get
            {
                if (!Awoken && !_watched)
                {
                    _watched = true;
                    PlayerLoopRunner.AddStep(PlayerLoopPhase.EndOfFrame, WatchUnawoken);
                }
                return _destroyed.Token;
            }
        }

        private bool WatchUnawoken()
        {
            if (Awoken || _destroyed.IsCancellationRequested)
            {
                return false;
            }
            if (IsDestroyed)
            {
                _destroyed.Cancel();
                return false;
            }
            return true;
        }

        private void OnDestroy()
        {
            _destroyed.Cancel();
            _destroyed.Dispose();
        }
    }
}
