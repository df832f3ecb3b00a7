using System.Text.Json.Serialization;

namespace IZ.Core.Navigation.SchemaOrg
{
    /// <summary>A question of an FAQ page with its accepted answer.</summary>
    public class SchemaQuestionJson
    {
        [JsonPropertyName("@type")]
        public string Type { get; set; } = "Question";

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("acceptedAnswer")]
        public SchemaAnswerJson AcceptedAnswer { get; set; }
    }
}
