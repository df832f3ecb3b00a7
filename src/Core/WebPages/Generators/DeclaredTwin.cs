namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// An English page id and the id of its Spanish twin, without surrounding
    /// whitespace or slashes.
    /// </summary>
    public sealed class DeclaredTwin
    {
        public string English { get; }

        public string Spanish { get; }

        public DeclaredTwin(string english, string spanish)
        {
            // Null becomes empty, which Validate reports as a missing id instead of failing.
            English = (english ?? "").Trim().Trim('/');
            Spanish = (spanish ?? "").Trim().Trim('/');
        }

        public override string ToString() => "<twin " + English + " = " + Spanish + " />";
    }
}
