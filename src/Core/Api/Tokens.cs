using System;
using System.Security.Claims;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using IZ.Core.Navigation;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Auths;

namespace Veldetro.Core.Api
{
/// <summary>
/// A parameter error that carries the <see cref="TuneErrorReason"/> behind it.
/// </summary>
public class TuneRefusalZException : ParameterZException
{
    public TuneRefusalZException(IZContext context, string message, TuneErrorReason reason) : base(context, message)
    {
        // Stored as the enum name, for example "ConfirmEmail".
        Reason = reason.ToString();
    }
}

/// <summary>
/// How a handler says "no" and gets a person somewhere useful.
/// </summary>
public static class TuneErrorReasons
{
    /// <summary>Where this refusal sends a web client, or null when it has nowhere of its own.</summary>
    public static TuneDeepLink GetDeepLink(this TuneErrorReason reason, IZContext context)
    {
        // Native store builds get no link for DownloadLimit, so no subscribe page is offered
        // inside them.
        if (reason == TuneErrorReason.DownloadLimit &&
            context.Root is INativeStoreClient { IsNativeStoreBuild: true }) return null;

        // The cast yields null for a sitemap that is not a TuneSitemap, which the page lookups
        // below would then fail on.
        var sitemap = context.GetRequiredService<IZ.Core.Navigation.Sitemap> () as TuneSitemap;

        if (reason == TuneErrorReason.DownloadLimit)
        {
            return TuneDeepLink.FromPath (context, sitemap.GetPage<AuthPage> ()
               .GetSubPage<SubscribeAuthPage> ()
               .CanonicalPath);
        }

        if (reason == TuneErrorReason.ConfirmEmail)
        {
            return TuneDeepLink.FromPath(context, sitemap.GetPage<AuthPage>()
               .GetSubPage<ConfirmEmailAuthPage>()
               .CanonicalPath);
        }

        return null;
    }

    /// <summary>
    /// The warning title and message for this reason, or null when it has none.
    /// </summary>
    public static Tuple<string, string> GetWarning(this TuneErrorReason reason, IZContext context)
    {
        if (reason == TuneErrorReason.DownloadLimit)
        {
            var title = "Daily Cap";
            // Native store builds are told about the weekly allowance instead of being asked to
            // upgrade.
            var isNative = context.Root is INativeStoreClient { IsNativeStoreBuild: true };

            var message = isNative
                ? "You have reached your free playing allowance for this week."
                : "Please upgrade to keep playing.";

            return new Tuple<string, string>(title, message);
        }

        return null;
    }
}
}
