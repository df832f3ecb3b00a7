
namespace Veldetro.Core.Analytics {
    /// <summary>
    /// Pending-item counts for each admin queue page. Review already includes PageDrafts, so
    /// summing every field counts page drafts twice. For example, 3 proposed SeoAction rows and 2
    /// submitted drafts give Review 5 and PageDrafts 2.
    /// </summary>
    public class AdminQueueCounts : IZ.Core.Data.TransientObject {
        public AdminQueueCounts() : base(null) {}

        /// <summary>
        /// /admin/review: SeoAction rows in State = Proposed, plus PageDrafts
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("/admin/review: SeoAction rows in State = Proposed, plus PageDrafts")]
        public int Review { get; set; }
        /// <summary>
        /// /admin/pages: WebPageDraft rows in State Submitted or ChangesRequested
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("/admin/pages: WebPageDraft rows in State Submitted or ChangesRequested")]
        public int PageDrafts { get; set; }
        /// <summary>
        /// /admin/sheet-music: live catalogue scores (UserId null) with a Draft ScoreVersion newer than the released one
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("/admin/sheet-music: live catalogue scores (UserId null) with a Draft ScoreVersion newer than the released one")]
        public int ScoreDrafts { get; set; }
        /// <summary>
        /// /admin/outreach: OutreachSite rows in State = Proposed
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("/admin/outreach: OutreachSite rows in State = Proposed")]
        public int Outreach { get; set; }
        /// <summary>
        /// /admin/growth/social: Reddit SocialPost rows in State = Proposed (retired Pinterest is not counted)
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("/admin/growth/social: Reddit SocialPost rows in State = Proposed (retired Pinterest is not counted)")]
        public int Social { get; set; }
        /// <summary>
        /// /admin/growth/press: Press SocialPost rows in State = Proposed
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("/admin/growth/press: Press SocialPost rows in State = Proposed")]
        public int Press { get; set; }

        public override string ToString() =>
            $"<review={Review} pages={PageDrafts} scores={ScoreDrafts} outreach={Outreach} social={Social} press={Press} />";
    }

}
