using System.Text.Json.Serialization;

namespace IZ.Core.Navigation.SchemaOrg
{
    /// <summary>
    /// A schema.org Offer: what the entity costs and in which currency.
    /// </summary>
    public class SchemaCourseOfferJson : SchemaItemJson
    {
        [JsonPropertyName("price")]
        public string Price { get; set; }

        [JsonPropertyName("priceCurrency")]
        public string PriceCurrency { get; set; }

        [JsonPropertyName("category")]
        public string Category { get; set; }
    }
}
