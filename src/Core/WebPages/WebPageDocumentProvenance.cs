/*
 * Holds one SourceContentHash string, null until set; the class has no other logic.
 */
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public class WebPageDocumentProvenance : TransientObject
    {
        public string SourceContentHash { get; set; }

        public WebPageDocumentProvenance() : base(null)
        {
        }
    }
}
