/*
 * Holds one section action as read from JSON or built from a section, and copies it onto a stored
 * WebPageAction. The section-building constructor takes the Id from the section and the title, and
 * Upsert gives a new row that same Id. Section is left out of JSON, so after deserialisation it
 * must be set before Upsert can fill in SectionId.
 */
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace Veldetro.Core.WebPages.Seed
{
    /// <summary>
    /// One button of a section, as kept in the section's <c>_actions.json</c>.
    /// </summary>
    public class WebPageActionStub
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public int Order { get; set; }
        public WebPageActionType ActionType { get; set; }
        public string Preview { get; set; }
        public ushort CoinCost { get; set; }
        public string FileId { get; set; }
        public string FileVersionId { get; set; }
        public string DesignId { get; set; }
        public int? PageCount { get; set; }

        [JsonIgnore]
        public WebPageSectionStub Section { get; set; }

        /// <summary>
        /// Mirrors Id, and is ignored in JSON so the value is not written twice.
        /// </summary>
        [JsonIgnore]
        public string ItemId => Id;

        public WebPageActionStub()
        {
        }

        /// <summary>
        /// The section must not be null, because it is used to derive the Id; Order, CoinCost and
        /// the file and design fields keep their defaults.
        /// </summary>
        public WebPageActionStub(WebPageSectionStub section, WebPageActionType type, string title, string url, string preview)
        {
            Section = section;
            Id = section.GetActionId(title);
            ActionType = type;
            Title = title;
            Url = url;
            Preview = preview;
        }

        /// <summary>
        /// Writes the stub over <paramref name="existing"/>, or into a new stored row when there is none.
        /// </summary>
        public async Task<WebPageAction> Upsert(IZContext context, WebPageAction existing)
        {
            // A new row is created with the stub's Id rather than a fresh one, so the same stub
            // always maps to the same row id.
            var action = existing ?? context.CreateModelId<WebPageAction>(Id);
            action.Title = Title;
            action.Url = Url;
            action.Order = Order;
            action.ActionType = ActionType;
            action.Preview = Preview;
            action.CoinCost = CoinCost;
            action.FileId = FileId;
            action.FileVersionId = FileVersionId;
            action.DesignId = DesignId;
            action.PageCount = PageCount;
            // With no Section, SectionId is left as it was.
            if (Section != null) action.SectionId = Section.ItemId;
            // Only a new row is added to the context; an existing one is changed in place, and
            // nothing here saves.
            if (existing == null) await context.Data.AddAsync(action);
            return action;
        }
    }
}
