/*
 * Links to another item by OtherId; Heading defaults to empty rather than null, unlike OtherId.
 */
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public class WebPageDocumentRelated : TransientObject
    {
        public string OtherId { get; set; }
        public string Heading { get; set; } = string.Empty;

        public WebPageDocumentRelated() : base(null)
        {
        }
    }
}
