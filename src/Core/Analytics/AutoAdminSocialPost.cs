using System;
using System.Collections.Generic;
using Veldetro.Core.Auth;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Analytics {
    public class AdminSocialPost : IZ.Core.Data.TransientObject {
        public AdminSocialPost() : base(null) {}

        public string Id { get; set; }
        public string Platform { get; set; }
        public string State { get; set; }
        public string PageId { get; set; }
        /// <summary>
        /// The matched page's title, batched onto the list so the card does not query per row
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("The matched page's title, batched onto the list so the card does not query per row")]
        public string PageTitle { get; set; }
        public string Board { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// HTML-disabled Markdown with https links only. Empty when the body has nothing to show.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("HTML-disabled Markdown with https links only. Empty when the body has nothing to show.")]
        public string PreviewHtml { get; set; }
        /// <summary>
        /// Host-relative path of the 1000x1500 card, so the admin page can show what will be pinned
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Host-relative path of the 1000x1500 card, so the admin page can show what will be pinned")]
        public string ImagePath { get; set; }
        public string LinkUrl { get; set; }
        public string SourceText { get; set; }
        public string DraftNote { get; set; }
        public int RedraftCount { get; set; }
        public string RedraftMessage { get; set; }
        public DateTime? ScheduledAt { get; set; }
        public DateTime? PostedAt { get; set; }
        /// <summary>
        /// Source thread permalink (Reddit/press) or the platform's pin id. Never overwritten by PostedUrl.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Source thread permalink (Reddit/press) or the platform's pin id. Never overwritten by PostedUrl.")]
        public string ExternalId { get; set; }
        /// <summary>
        /// The reply permalink a person pasted back after posting by hand.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("The reply permalink a person pasted back after posting by hand.")]
        public string PostedUrl { get; set; }
        /// <summary>
        /// CAS token. Save, Reject and Posted all require the value last loaded.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("CAS token. Save, Reject and Posted all require the value last loaded.")]
        public int DraftVersion { get; set; }
        public string DraftEditedBy { get; set; }
        public DateTime? DraftEditedAt { get; set; }
        public string DecidedBy { get; set; }
        public DateTime? DecidedAt { get; set; }
        public string DecisionReason { get; set; }
        /// <summary>
        /// What the platform said when it refused. Set only in the Failed state
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("What the platform said when it refused. Set only in the Failed state")]
        public string Error { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Keyset token for the next page: ZJson of CreatedAt+Id, or DecidedAt+Id in recent history mode. A full page is not completeness.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Keyset token for the next page: ZJson of CreatedAt+Id, or DecidedAt+Id in recent history mode. A full page is not completeness.")]
        public string Cursor { get; set; }
    }

    /// <summary>
    /// Keyset paging token for the social post lists. Encode and EncodeRecent both write JSON that
    /// TryParse reads back into this type.
    /// </summary>
    public class SocialPostCursor {
        /// <summary>
        /// Defaults to empty, so a token with no id parses to a blank Id and TryParse rejects it.
        /// </summary>
        public string Id { get; set; } = "";
        public DateTime CreatedAt { get; set; }
        public DateTime? DecidedAt { get; set; }
        public bool Recent { get; set; }

        /// <summary>
        /// Queue-order token: only createdAt and id are written. Defaults and nulls are kept, so
        /// both keys are always present. Recent is absent, so a parsed token has Recent false.
        /// </summary>
        public static string Encode(DateTime createdAt, string id) =>
            IZ.Core.Json.ZJson.SerializeObject(new Dictionary<string, object> {
                ["createdAt"] = createdAt,
                ["id"] = id,
            }, new IZ.Core.Json.ZJsonSerializationOpts { IgnoreDefaults = false, IgnoreNull = false });

        /// <summary>
        /// History-mode token: the whole cursor is written with Recent true. CreatedAt goes out at
        /// its default value and DecidedAt may be null, since both are kept.
        /// </summary>
        public static string EncodeRecent(DateTime? decidedAt, string id) =>
            IZ.Core.Json.ZJson.SerializeObject(new SocialPostCursor { DecidedAt = decidedAt, Id = id, Recent = true },
                new IZ.Core.Json.ZJsonSerializationOpts { IgnoreDefaults = false, IgnoreNull = false });

        /// <summary>
        /// Never throws. Returns null for blank text, for any deserialization failure, and for a
        /// token whose Id is blank.
        /// </summary>
        public static SocialPostCursor TryParse(string cursor) {
            if (string.IsNullOrWhiteSpace(cursor)) return null;
            try {
                var parsed = IZ.Core.Json.ZJson.DeserializeObject<SocialPostCursor>(cursor);
                return parsed == null || string.IsNullOrWhiteSpace(parsed.Id) ? null : parsed;
            } catch (Exception) {
                return null;
            }
        }
    }

    /// <summary>
    /// Outcome of deciding a group of proposed pins together: one board, one verdict, and a count.
    /// </summary>
    public class AdminSocialPostBatch : IZ.Core.Data.TransientObject {
        public AdminSocialPostBatch() : base(null) {}

        /// <summary>
        /// The board every decided pin belonged to
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("The board every decided pin belonged to")]
        public string Board { get; set; }
        /// <summary>
        /// How many proposed pins moved
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("How many proposed pins moved")]
        public int Decided { get; set; }
        /// <summary>
        /// Whether they were approved; false means rejected
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Whether they were approved; false means rejected")]
        public bool Approved { get; set; }

        public override string ToString() => $"<{Board} {(Approved ? "approved" : "rejected")} {Decided} />";
    }

}
