/*
 * Plain data holder for one action of a web page document: settable properties only, no logic,
 * each left at its type default until assigned.
 */
using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public class WebPageDocumentAction : TransientObject
    {
        public string ActionId { get; set; }
        public int Order { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public WebPageActionType ActionType { get; set; }
        public string Preview { get; set; }
        public uint FlagVal { get; set; }
        public ushort CoinCost { get; set; }
        public string FileId { get; set; }
        public string FileVersionId { get; set; }
        public string DesignId { get; set; }
        /// <summary>
        /// Nullable, so null can stand apart from a count of zero.
        /// </summary>
        public int? PageCount { get; set; }

        public WebPageDocumentAction() : base(null)
        {
        }
    }
}
