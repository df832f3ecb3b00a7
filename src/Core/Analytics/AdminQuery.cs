/*
 * Exposes admin-only read operations, each gated by ApiAuthorize(ZPolicy.Admin) and wrapped in the
 * base Result helper under an operation name equal to the method name. Most methods resolve
 * IAdminReadouts from Context and call a service method of the same name or a Render-prefixed one,
 * passing Context first and then their own arguments. MascotEditorData instead reads through
 * Mascot.MascotFiles, and the three support methods call static Help.SupportDesk methods. No
 * fields are kept, and no limit or cursor is checked in this class.
 */
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// The admin read-outs, served through IAdminReadouts and the support desk.
    /// </summary>
    public class AdminQuery : ZQueryBase
    {
        /// <summary>
        /// since has no default; cursor null asks for the first page, and limit defaults to 50 with
        /// no clamping here.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<AttemptFeedbackPage> AttemptFeedback(System.DateTime since, string cursor = null,
            int limit = 50) =>
            Result("AttemptFeedback", plan => Context.GetRequiredService<IAdminReadouts>()
                .AttemptFeedback(Context, since, cursor, limit), since, cursor, limit);

        /// <summary>
        /// No arguments follow the lambda, so Result receives only the operation name; the service
        /// method called is RenderInsights.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("The warehouse read-out (traffic plan 2.1 D) as Markdown")]
        public IZResult<string> Insights() =>
            Result("Insights", plan => Context.GetRequiredService<IAdminReadouts>().RenderInsights(Context));

        /// <summary>
        /// week is forwarded as a string without parsing, so a malformed week value reaches
        /// RenderGrowthReport unchanged.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("A weekly growth report (traffic plan 2.1 E) as Markdown; week is an ISO week like 2026-W35")]
        public IZResult<string> GrowthReport(string week) =>
            Result("GrowthReport",
                plan => Context.GetRequiredService<IAdminReadouts>().RenderGrowthReport(Context, week), week);

        /// <summary>
        /// Defaults to a 28-day span with no flow, medium or content filter; omitted filters are
        /// forwarded as null.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<AdminGrowthDashboard> GrowthDashboard(int days = 28, string flow = null,
            string medium = null, string content = null) =>
            Result("GrowthDashboard", plan => Context.GetRequiredService<IAdminReadouts>()
                .RenderGrowthDashboard(Context, days, flow, medium, content), days, flow, medium, content);

        /// <summary>
        /// count defaults to 8 and is forwarded unchanged.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("ISO weeks with a renderable report, newest first")]
        public IZResult<System.Collections.Generic.List<string>> GrowthReportWeeks(int count = 8) =>
            Result("GrowthReportWeeks", plan => Context.GetRequiredService<IAdminReadouts>()
                .GrowthReportWeeks(Context, count), count);

        /// <summary>
        /// decided defaults to false and limit to 50, both forwarded unchanged.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Planner proposals (traffic plan 2.1 E); decided=false is the queue awaiting a decision, newest first. /admin/review merges this with A10's Draft catalogue.")]
        public IZResult<System.Collections.Generic.List<AdminGrowthAction>> GrowthActions(
            bool decided = false, int limit = 50) =>
            Result("GrowthActions", plan => Context.GetRequiredService<IAdminReadouts>()
                .GrowthActions(Context, decided, limit), decided, limit);

        /// <summary>
        /// limit defaults to 25 and open to true; no clamp is applied in this method.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Hypothesis cards, newest week first. limit is clamped to 100. One read of GrowthBacklog.")]
        public IZResult<System.Collections.Generic.List<AdminGrowthCard>> GrowthCards(int limit = 25, bool open = true) =>
            Result("GrowthCards", plan => Context.GetRequiredService<IAdminReadouts>()
                .GrowthCards(Context, limit, open), limit, open);

        /// <summary>
        /// recent is a nullable bool: null is turned into false by recent ?? false before the
        /// service call, so it behaves like false there, while Result still receives the original
        /// nullable value.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("The social queue; decided=false is Proposed on the requested platform. cursor is the last row's CreatedAt+Id token; state is an explicit SocialPostState filter. recent=true is decided history ordered DecidedAt+Id descending with its own cursor. A full page is not completeness.")]
        public IZResult<System.Collections.Generic.List<AdminSocialPost>> SocialPosts(
            bool decided = false, int limit = 100, string platform = null, string cursor = null, string state = null, bool? recent = false) =>
            Result("SocialPosts", plan =>
                Context.GetRequiredService<IAdminReadouts>()
                    .SocialPosts(Context, decided, limit, platform, cursor, state, recent ?? false), decided, limit, platform, cursor, state, recent);

        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("How many items await a human decision behind each /admin hub link. Six indexed COUNTs, never a capped list's length.")]
        public IZResult<AdminQueueCounts> AdminQueueCounts() =>
            Result("AdminQueueCounts",
                plan => Context.GetRequiredService<IAdminReadouts>().AdminQueueCounts(Context));

        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Latest SeoPageScore day as CSV for generate-links page-weights.csv")]
        public IZResult<string> PageWeights() =>
            Result("PageWeights",
                plan => Context.GetRequiredService<IAdminReadouts>().PageWeights(Context));

        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("YouTube API compliance-audit state for /admin/review. No receipt does not mean a review is waiting.")]
        public IZResult<string> YouTubeAuditStatus() =>
            Result("YouTubeAuditStatus",
                plan => Context.GetRequiredService<IAdminReadouts>().YouTubeAuditStatus(Context));

        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Outreach prospects the weekly SEO run qualified. state null is every state; newest first. Nothing is sent.")]
        public IZResult<System.Collections.Generic.List<AdminOutreachSite>> OutreachSites(
            string state = null, int limit = 200) =>
            Result("OutreachSites", plan =>
                Context.GetRequiredService<IAdminReadouts>().OutreachSites(Context, state, limit), state, limit);

        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Compare two published revisions of one page on equal settled 28- or 56-day windows. Missing warehouse data is not zero, and the result is not a causal claim.")]
        public IZResult<AdminRevisionComparison> GrowthRevisionComparison(string pageId, string revisionA,
            string revisionB, int windowDays = 28) =>
            Result("GrowthRevisionComparison", plan => Context.GetRequiredService<IAdminReadouts>()
                .GrowthRevisionComparison(Context, pageId, revisionA, revisionB, windowDays),
                pageId, revisionA, revisionB, windowDays);

        /// <summary>
        /// LoadEditorPayload runs synchronously when the lambda runs, and Task.FromResult wraps its
        /// value in an already completed Task so the lambda returns a Task.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Gen1 mascot catalog, canonical config and contact-sheet layout. File-backed; no table and no save.")]
        public IZResult<Mascot.MascotEditorPayload> MascotEditorData() =>
            Result("MascotEditorData",
                plan => Task.FromResult(Mascot.MascotFiles.LoadEditorPayload(Context)));

        /// <summary>
        /// limit defaults to 50 and is passed with Context to SupportDesk.List.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("/admin/support: contact-form tickets, newest first. limit is clamped to 100. One read.")]
        public IZResult<System.Collections.Generic.List<Help.AdminSupportTicket>> SupportTickets(int limit = 50) =>
            Result("SupportTickets",
                plan => Help.SupportDesk.List(Context, limit), limit);

        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("/admin/support/{id}: one ticket with its install's device row and the names of its uploaded logs.")]
        public IZResult<Help.AdminSupportTicket> SupportTicket(string id) =>
            Result("SupportTicket",
                plan => Help.SupportDesk.Detail(Context, id), id);

        /// <summary>
        /// Both id and fileName are required and forwarded unchanged to SupportDesk.Log.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("One log file the ticket names, from that install's uploaded LogEntry rows, in line order and bounded.")]
        public IZResult<Help.AdminSupportLog> SupportTicketLog(string id, string fileName) =>
            Result("SupportTicketLog",
                plan => Help.SupportDesk.Log(Context, id, fileName), id, fileName);

        /// <summary>
        /// Only forwards context to ZQueryBase; no state of its own is set.
        /// </summary>
        public AdminQuery(IZContext context) : base(context)
        {
        }
    }
}
