/*
 * Extends the shared schema item with organization and software-application properties, each
 * mapped to a camelCase JSON name.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Navigation.SchemaOrg;

namespace Veldetro.Core.WebPages
{
    /// <summary>The organization entity with its sameAs links.</summary>
    public class SchemaOrganizationJson : SchemaItemJson
    {
        [JsonPropertyName("sameAs")]
        public List<string> SameAs { get; set; }
    }

    /// <summary>The software application entity.</summary>
    public class SchemaSoftwareJson : SchemaItemJson
    {
        [JsonPropertyName("applicationCategory")]
        public string ApplicationCategory { get; set; }

        [JsonPropertyName("operatingSystem")]
        public string OperatingSystem { get; set; }

        [JsonPropertyName("screenshot")]
        public string Screenshot { get; set; }

        /// <summary>
        /// Starts empty so offers can be added without a null check. SiteFacts.SoftwareApplication
        /// adds its single free offer here.
        /// </summary>
        [JsonPropertyName("offers")]
        public List<SchemaCourseOfferJson> Offers { get; set; } = new List<SchemaCourseOfferJson>();
    }
}
