using System;
using IZ.Core;
using Veldetro.Clients;

namespace Veldetro.Core.WebPages.Videos
{
    /// <summary>
    /// Where hosted videos and their posters are fetched from: a path is stored relative to the
    /// site, and a poster from one of the site's own hosts is read through the app's origin so a
    /// browser build does not need a cross-origin request for it.
    /// </summary>
    public static class VideoHost
    {
        /// <summary>The site origin of an environment, or null where it has none.</summary>
        public static string Origin(ZEnvironment env) => env switch
        {
            ZEnvironment.Production => "https://" + TuneEnv.DomainName,
            ZEnvironment.Staging => "https://staging." + TuneEnv.DomainName,
            ZEnvironment.Development => DeploymentTarget.FromEnvironment()?.AppOrigin,
            _ => null,
        };

        /// <summary>The url as it stands when absolute; a site path joined to the environment's origin.</summary>
        public static string Absolute(ZEnvironment env, string url)
        {
            if (string.IsNullOrWhiteSpace(url) || IsAbsolute(url, out _)) return url;
            var origin = Origin(env);
            return origin == null ? url : origin.TrimEnd('/') + "/" + url.TrimStart('/');
        }

        /// <summary>
        /// The url on the app's origin: a site path joined to it, the path of one of the site's
        /// own hosts moved onto it; any other host's url as it stands. Null for no url.
        /// </summary>
        public static string SameOrigin(string appUrl, string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return null;
            if (!IsAbsolute(appUrl, out var app)) return url;
            var origin = app.GetLeftPart(UriPartial.Authority);
            if (!IsAbsolute(url, out var uri)) return origin + "/" + url.TrimStart('/');
            if (string.Equals(uri.Host, app.Host, StringComparison.OrdinalIgnoreCase) || !IsSiteHost(uri.Host))
                return url;
            return origin + uri.PathAndQuery + uri.Fragment;
        }

        static bool IsSiteHost(string host) =>
            host.Equals(TuneEnv.DomainName, StringComparison.OrdinalIgnoreCase) ||
            host.EndsWith("." + TuneEnv.DomainName, StringComparison.OrdinalIgnoreCase);

        static bool IsAbsolute(string url, out Uri uri) =>
            Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
}
