/*
 * At startup, checks that the app's theme exists and that each of five UI templates is assigned.
 * The check runs synchronously and returns an already finished task. Only a missing theme fails
 * the task; missing templates are just logged.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using Lib.Utils;
using UnityEngine.UIElements;

namespace Lib
{
    /// <summary>
    /// The scene's visual assets: the theme's templates, checked at start so that a scene missing
    /// one says so before a screen needs it.
    /// </summary>
    public class AssetFactory : AssetFactoryBase
    {
        public AssetFactory(TuneUnity tune) : base(tune.Context)
        {
        }

        public ZTask Startup()
        {
            var theme = TuneUnityApp.Singleton.Theme;
            // The exception is returned inside a faulted task rather than thrown, so it surfaces
            // where the caller awaits.
            if (theme == null)
                return ZTask.FromException(new InternalZException(Context, "The scene context has no ComponentTheme"));
            var missing = new List<string>();
            Check(theme.EmptyTemplate, nameof(theme.EmptyTemplate), missing);
            Check(theme.LabelTemplate, nameof(theme.LabelTemplate), missing);
            Check(theme.ListTemplate, nameof(theme.ListTemplate), missing);
            Check(theme.SongCardTemplate, nameof(theme.SongCardTemplate), missing);
            Check(theme.WebPageSectionTemplate, nameof(theme.WebPageSectionTemplate), missing);
            // Example: logs EmptyTemplate, ListTemplate as missing, and the task still completes
            // successfully.
            if (missing.Count > 0)
                ZContexts.Warning(Log, "[ASSETS] theme templates missing: {templates}", string.Join(", ", missing));
            else
                ZContexts.Information(Log, "[ASSETS] theme ready");
            return ZTask.CompletedTask;
        }

        private static void Check(VisualTreeAsset template, string name, List<string> missing)
        {
            if (template == null)
                missing.Add(name);
        }
    }
}
