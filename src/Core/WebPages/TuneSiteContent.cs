/*
 * Site content that also carries a description and a raw schema JSON string.
 */
using System.Text.Json.Serialization;
using IZ.Core.Navigation;

namespace Veldetro.Core.WebPages
{
    public class TuneSiteContent : SiteContent, IHaveSchemaJson
    {
        public string Description { get; set; }

        public string SchemaJson { get; set; }
    }
}
