/*
 * Bare data holder pairing a Key string with a Payload string; both start null.
 */
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public class WebPageDocumentExtension : TransientObject
    {
        public string Key { get; set; }
        public string Payload { get; set; }

        public WebPageDocumentExtension() : base(null)
        {
        }
    }
}
