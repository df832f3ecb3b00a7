/*
 * Starts a client whose preferences throw on every read and write, while a second startup task
 * waits for the session to be restored. The start must fail with the preferences error within ten
 * seconds rather than wait forever on a session that is never stored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Client;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Xunit;

namespace Program.Tests.Foundation
{
    public class ClientStartTests
    {
        [Fact]
        public async Task ASessionThatCannotBeStoredFailsTheStartInsteadOfHangingIt()
        {
            var client = new Client();

            Task start = client.Startup(null, null).AsTask();

            // Whichever finishes first wins, so a hanging start fails the test after ten seconds
            // instead of blocking the run.
            Assert.Same(start, await Task.WhenAny(start, Task.Delay(TimeSpan.FromSeconds(10))));
            // The error the preferences threw must be kept as the startup exception.
            Assert.Equal("prefs unreadable", client.StartupException?.Message);
        }

        /// <summary>A client whose other startup step waits for the session, as the audio start does.</summary>
        private sealed class Client : ClientContext
        {
            private readonly IServiceProvider _services;

            public Client() : base(null, null)
            {
                // The identity store and the unreadable preferences are both built with this
                // client as their context.
                _services = new ServiceCollection()
                    .AddSingleton<IIdentityStore>(_ => new TuneIdentityStore(this))
                    .AddSingleton<TunePrefs>(_ => new UnreadablePrefs(this))
                    .BuildServiceProvider();
            }

            public override IServiceProvider ServiceProvider => _services;

            /// <summary>
            /// The second task only ends once the session counts as restored, so an unstored
            /// session has to fail the start.
            /// </summary>
            protected override List<ZTask> GetStartupTasks() =>
                new List<ZTask> { RestoreSession(false), ZTask.WaitUntil(() => IsSessionRestored) };

            protected override async ZTask<IZSession> RestoreUserSession()
            {
                // Yields so that the restore completes asynchronously, not inline.
                await Task.Yield();
                return new TuneSession();
            }
        }

        private sealed class UnreadablePrefs(IZContext context) : TunePrefs(context)
        {
            /// <summary>
            /// Every read throws, so storing the restored session cannot succeed.
            /// </summary>
            protected override string Get(string key, string defaultValue = null) => throw new InvalidOperationException("prefs unreadable");

            protected override void Set(string key, string val) => throw new InvalidOperationException("prefs unwritable");

            public override void ClearCache()
            {
            }

            /// <summary>
            /// Completes at once, so failures come only from reads and writes.
            /// </summary>
            public override ZTask Startup() => ZTask.CompletedTask;
        }
    }
}
