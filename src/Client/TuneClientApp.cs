/*
 * Base client application that adds optional per-branch development routing on top of ZClientApp.
 * A derived app calls BindDevelopmentBranch to point app and asset origins at a branch. The branch
 * is remembered, and BuildAsync later uses it to redirect authentication to the matching origin.
 * Binding must therefore happen before BuildAsync runs, or the auth URLs are left as the base
 * build set them.
 */
using Cysharp.Threading.Tasks;
using Veldetro.Clients;
using Veldetro.Core.Clients;
using Veldetro.Core.Synths;
using Microsoft.Extensions.DependencyInjection;
using Melanchall.DryWetMidi.Interaction;
using System;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages;
using IZ.Client;
using IZ.Core;
using IZ.Core.Api.Fragments;
using IZ.Core.Observability.Logging;

namespace Veldetro.Client
{
    public abstract class TuneClientApp : ZClientApp
    {
        private string _developmentBranch;

        /// <summary>
        /// Wraps the settings factory in an async lambda so the base constructor receives the
        /// awaited TuneClientAppSettings result; every other argument is passed through unchanged.
        /// </summary>
        protected TuneClientApp(string company, string domain, Func<IZContext, ZTask<TuneClientAppSettings>> appSettings, Func<IServiceProvider> services, ZEnvironment env, Func<ZLogBuilder> logFactory, ZTarget? target)
            : base(company, domain, async context => await appSettings(context), services, env, logFactory, target) { }

        internal enum ClientInitializationPhase
        {
            BaseReady,
            DeploymentEnvironment,
            DeploymentMetadata,
            DeploymentBinding,
            Complete,
        }

        /// <summary>
        /// Logs the phase and failure flag. The empty catch means an exception thrown while logging
        /// never reaches the caller.
        /// </summary>
        private void ReportInitialization(TuneClientApp.ClientInitializationPhase phase, bool failed = false)
        {
            try
            {
                ZContexts.Information(
                    Log,
                    "[START] client initialization {ClientInitializationPhase} failed={ClientInitializationFailed}",
                    phase,
                    failed);
            }
            catch
            {
            }
        }

        protected void BindDevelopmentBranch(string branch)
        {
            // Rebinding the current branch is a no-op. Because the field starts null, passing null
            // before any branch is bound also configures nothing.
            if (_developmentBranch == branch)
            {
                return;
            }

            ConfigureDevelopmentOrigins(
                DeploymentTarget.AppOriginForBranch(branch),
                DeploymentTarget.AssetsOriginForBranch(branch));
            // The branch is recorded only after ConfigureDevelopmentOrigins returns, so if that
            // call throws, a later call with the same branch tries again.
            _developmentBranch = branch;
        }

        protected override async ZTask BuildAsync()
        {
            await base.BuildAsync();
            // The overrides run after base.BuildAsync, so these assignments come last; both public
            // and private auth URLs get the same branch origin.
            if (_developmentBranch != null)
            {
                Auth.PublicUrl = DeploymentTarget.AuthOriginForBranch(_developmentBranch);
                Auth.PrivateUrl = Auth.PublicUrl;
            }
        }
    }
}
