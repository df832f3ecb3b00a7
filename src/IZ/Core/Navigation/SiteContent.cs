using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using IZ.Core.Navigation.SchemaOrg;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// Site content as plain data, for sending to a client or a renderer.
    /// </summary>
    public class SiteContent : ISiteContent
    {
        public string CanonicalPath { get; set; }
        public SiteImage Image { get; set; }
        public string Title { get; set; }
        public string SeoTitle { get; set; }
        public string Preview { get; set; }
        public DateTime? LastModified { get; set; }
        public List<string> Keywords { get; set; } = new List<string>();
        public List<SchemaItemJson> SchemaItems { get; set; } = new List<SchemaItemJson>();

        /// <summary>
        /// Hidden from JSON because Image already carries the same object.
        /// </summary>
        [JsonIgnore]
        public ISitemapImage SitemapImage => Image;

        /// <summary>
        /// Falls back to Title only when SeoTitle is null; an empty SeoTitle is kept.
        /// </summary>
        public string GetSeoTitle() => SeoTitle ?? Title;

        public List<SchemaItemJson> GetSchemaItems() => SchemaItems;
    }
}
