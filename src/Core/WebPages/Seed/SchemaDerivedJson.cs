using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Navigation.SchemaOrg;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>The page's breadcrumb trail as a schema.org list.</summary>
    public class SchemaBreadcrumbListJson : SchemaItemJson
    {
        [JsonPropertyName("itemListElement")]
        public List<Dictionary<string, object>> ItemListElement { get; set; } = new List<Dictionary<string, object>>();
    }

    /// <summary>A lesson root as a course: what its steps teach and how long they take.</summary>
    public class SchemaCourseJson : SchemaItemJson
    {
        [JsonPropertyName("teaches")]
        public List<string> Teaches { get; set; }

        [JsonPropertyName("timeRequired")]
        public string TimeRequired { get; set; }

        [JsonPropertyName("hasPart")]
        public List<SchemaIdJson> HasPart { get; set; }
    }
}
