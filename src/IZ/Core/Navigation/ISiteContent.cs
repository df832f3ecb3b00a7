using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Navigation.SchemaOrg;

namespace IZ.Core.Navigation
{
    /// <summary>
    /// What a page shows search engines and link previews.
    /// </summary>
    public interface ISiteContent
    {
        string CanonicalPath { get; }
        string Title { get; }
        string Preview { get; }
        ISitemapImage SitemapImage { get; }
        DateTime? LastModified { get; }
        List<string> Keywords { get; }

        string GetSeoTitle();

        List<SchemaItemJson> GetSchemaItems();

        /// <summary>
        /// A detached copy of the content, with the image copied too.
        /// </summary>
        SiteContent AsDto()
        {
            // Keywords are copied into a new list and a null list becomes empty; the schema item
            // list is taken as returned, so for a SiteContent source both objects share it.
            var image = SitemapImage;
            return new SiteContent
            {
                CanonicalPath = CanonicalPath,
                Image = image == null ? null : new SiteImage { Url = image.Url, Title = image.Title, Caption = image.Caption, Width = image.Width, Height = image.Height },
                Title = Title,
                SeoTitle = GetSeoTitle(),
                Preview = Preview,
                LastModified = LastModified,
                Keywords = Keywords?.ToList() ?? new List<string>(),
                SchemaItems = GetSchemaItems() ?? new List<SchemaItemJson>(),
            };
        }
    }
}
