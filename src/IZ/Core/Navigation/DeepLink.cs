using System;
using System.Linq;
using IZ.Core.Contexts;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// A site-relative address split into its route parts, query and fragment:
    /// <c>exercises/abc?x=1#play-1!</c> has parts exercises and abc, query x=1 and hash play-1!.
    /// </summary>
    public class DeepLink : IEquatable<DeepLink>
    {
        public DeepLink(IZContext context, string path)
        {
            Context = context;
            var rest = path ?? "";
            var hashAt = rest.IndexOf('#');
            string hash = null;
            if (hashAt >= 0)
            {
                hash = rest.Substring(hashAt + 1);
                rest = rest.Substring(0, hashAt);
            }
            var queryAt = rest.IndexOf('?');
            if (queryAt >= 0)
            {
                QueryString = rest.Substring(queryAt + 1);
                rest = rest.Substring(0, queryAt);
            }
            else if (hash != null && hash.IndexOf('?') is var inHash and >= 0)
            {
                QueryString = hash.Substring(inHash + 1);
                hash = hash.Substring(0, inHash);
            }
            Hash = string.IsNullOrEmpty(hash) ? null : hash;
            if (QueryString == "") QueryString = null;
            Path = rest.Trim('/');
            Parts = Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        }

        public IZContext Context { get; }

        /// <summary>The route without query or fragment, no leading or trailing slash.</summary>
        public string Path { get; }

        public string[] Parts { get; }

        /// <summary>The parts below the first (the page's own).</summary>
        public string[] SubPaths => Parts.Skip(1).ToArray();

        /// <summary>The query without its '?', or null.</summary>
        public string QueryString { get; }

        /// <summary>The fragment without its '#', or null.</summary>
        public string Hash { get; }

        public string GetPart(int index) => index >= 0 && index < Parts.Length ? Parts[index] : null;

        public string ToDeepLinkUrl() => Path + (QueryString == null ? "" : "?" + QueryString) + (Hash == null ? "" : "#" + Hash);

        public override string ToString() => ToDeepLinkUrl();

        public bool Equals(DeepLink other) => other != null && other.GetType() == GetType() && other.ToDeepLinkUrl() == ToDeepLinkUrl();

        public override bool Equals(object obj) => Equals(obj as DeepLink);

        public override int GetHashCode() => ToDeepLinkUrl().GetHashCode();
    }
}
