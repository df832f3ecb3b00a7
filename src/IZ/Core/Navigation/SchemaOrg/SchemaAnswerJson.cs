using System.Text.Json.Serialization;

namespace IZ.Core.Navigation.SchemaOrg
{
    public class SchemaAnswerJson
    {
        [JsonPropertyName("@type")]
        public string Type { get; set; } = "Answer";

        [JsonPropertyName("text")]
        public string Text { get; set; }
    }
}
