/*
 * One section's schema facts; a non-null Video makes Derive add a VideoObject.
 */
namespace Veldetro.Core.WebPages.Seed
{
    public class SchemaSectionFacts
    {
        public string Slug { get; set; }
        public string Heading { get; set; }
        public string Body { get; set; }
        public SchemaVideoFacts Video { get; set; }
    }
}
