using System.Text.Json.Serialization;

namespace IZ.Core.Navigation.SchemaOrg
{
    /// <summary>A reference to another entity of the graph by its id.</summary>
    public class SchemaIdJson
    {
        [JsonPropertyName("@type")]
        public string Type { get; set; }

        [JsonPropertyName("@id")]
        public string Id { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }
    }
}
