/*
 * Gives the bridge's browser hooks plain bodies: the Blazor readiness check returns false, ready
 * and login notices do nothing, and URLs open through Application.OpenURL.
 */
using UnityEngine;

namespace Lib
{
    public partial class BlazorBridge // Browser/JavaScript interop
    {
        static bool CheckBlazorReady() { return false; }

        static void OpenBrowserUrl(string url) { Application.OpenURL(url); }

        static void UnityReady(string json) { }

        static void OnUnityLoginState(string sessionJson) { }
    }
}
