using UnityEngine;

namespace Lib {
  /// <summary>
  /// Drives the app from the engine's frame loop: one app update a frame while it runs, and disposal when the
  /// player quits.
  /// </summary>
  public class TuneUnityDriver : MonoBehaviour {

    private void Update() {
      if (TuneUnityApp.Singleton.TuneUnity?.IsRunning == true) TuneUnityApp.Singleton.Update();
    }

    private void OnApplicationQuit() {
      TuneUnityApp.Singleton.Dispose();
    }
  }
}
