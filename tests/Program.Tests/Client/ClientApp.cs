using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Components.Toasts;
using Cysharp.Threading.Tasks;
using Lib;
using Pages;
using UnityEngine;
using Veldetro.Core.Auth;
using Veldetro.Server;
using Zenject;

namespace Program.Tests.Client
{
    /// <summary>
    /// The program's client as TuneUnityApp builds it (its settings, services and transport), started
    /// once in this process against a server stand-in. Unity's scene stays out but for the flow the
    /// client hands over to after a sign-in (bound as the scene's installer binds it) and its toasts,
    /// so the start runs its startup tasks (the session's among them) and then stops at the scene's
    /// missing theme.
    /// </summary>
    internal static class ClientApp
    {
        private static readonly object Gate = new object();
        private static TuneUnity _tune;

        /// <summary>The session the start left, before any test changed it.</summary>
        public static TuneSession Started { get; private set; }

        public static string StartedClientId { get; private set; }

        /// <summary>
        /// The client, first started on the seeded server (and left as its start ended), then on
        /// the given origin (else the seeded server's) as a new install without a session.
        /// </summary>
        public static TuneUnity Start(StandInServer seeded, string origin = null)
        {
            lock (Gate)
            {
                TuneUnityApp app = TuneUnityApp.Singleton;
                if (_tune == null)
                {
                    Application.Configure(Directory.CreateTempSubdirectory("client-tests-").FullName, "client.tests", "1.0.0");
                    app.ConfigureDevelopmentOrigins(seeded.Origin, null);
                    app.ClientId = NewClientId();
                    var holder = new GameObject("AppFlow");
                    holder.SetActive(false);
                    holder.AddComponent<AppFlow>().Constructor(null, null, null, null, holder.AddComponent<ToastManager>(), null, null, null);
                    ProjectContext.Instance.Container.Bind<AppFlow>().FromComponentInHierarchy();
                    Pump(app.TuneUnity.Startup().AsTask()).GetAwaiter().GetResult();
                    _tune = app.TuneUnity;
                    Started = _tune.Me.CurrentSession as TuneSession;
                    StartedClientId = app.ClientId;
                    if (origin == null)
                    {
                        return _tune;
                    }
                }
                app.ConfigureDevelopmentOrigins(origin ?? seeded.Origin, null);
                app.ClientId = _tune.Install.ClientId = NewClientId();
                _tune.Me.UpdateUserSession(null);
                return _tune;
            }
        }

        private static string NewClientId() => "client-tests-" + Guid.NewGuid().ToString("N");

        /// <summary>Waits for the client's work, running frames when the engine's loop is installed.</summary>
        public static async Task Pump(Task run)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!run.IsCompleted && DateTime.UtcNow < deadline)
            {
                if (PlayerLoopRunner.Context != null)
                {
                    PlayerLoopRunner.RunFrame();
                }
                Thread.Sleep(5);
            }
            await run;
        }

        public static async Task<T> Pump<T>(Task<T> run)
        {
            await Pump((Task)run);
            return await run;
        }
    }
}
