/*
 * Schema.org video item for JSON output, adding a duration string to the shared item fields.
 */
using IZ.Core.Navigation;
using IZ.Core.Navigation.SchemaOrg;

#nullable enable

namespace Veldetro.Core.WebPages.Videos
{
    public class SchemaVideoJson : SchemaItemJson
    {
        [System.Text.Json.Serialization.JsonPropertyName("duration")]
        public string? Duration { get; set; }
    }
}
