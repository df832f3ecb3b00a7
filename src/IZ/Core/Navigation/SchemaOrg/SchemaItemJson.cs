using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;

namespace IZ.Core.Navigation.SchemaOrg
{
    /// <summary>
    /// One schema.org entity of a page's JSON-LD graph.
    /// </summary>
    public class SchemaItemJson
    {
        /// <summary>
        /// Kept out of the JSON output; it only travels with the item in memory.
        /// </summary>
        [JsonIgnore]
        public IZContext Context { get; set; }

        [JsonPropertyName("@type")]
        public string Type { get; set; }

        [JsonPropertyName("@id")]
        public string Id { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("description")]
        public string Description { get; set; }

        [JsonPropertyName("url")]
        public string Url { get; set; }

        [JsonPropertyName("image")]
        public string Image { get; set; }

        [JsonPropertyName("isPartOf")]
        public SchemaIdJson IsPartOf { get; set; }

        /// <summary>Written as mainEntity by the graph writer, ahead of <see cref="MainEntity"/>.</summary>
        [JsonIgnore]
        public List<SchemaQuestionJson> Questions { get; set; }

        [JsonIgnore]
        public SchemaIdJson MainEntity { get; set; }

        /// <summary>
        /// Replaces any earlier IsPartOf with a WebSite reference and returns the same item, so the
        /// call can be chained after construction.
        /// </summary>
        public SchemaItemJson AsPartOf(string url, string name)
        {
            IsPartOf = new SchemaIdJson { Type = "WebSite", Id = url, Name = name };
            return this;
        }
    }
}
