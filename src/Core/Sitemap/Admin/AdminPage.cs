/*
 * Builds the admin section, limited to the Admin role, with synth and mascot sub-pages that are
 * all hidden from the sitemap. AdminSubPage takes an AdminPage rather than any TuneSitePage, so
 * these sub-pages can only be created for the admin section.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Navigation;

namespace Veldetro.Core.Sitemap.Admin
{
    public class AdminPage : TuneSitePage<AdminSubPage>
    {
        public override ZUserRole MinimumRoleRequired => ZUserRole.Admin;

        public AdminPage(IZContext context)
            : base(context, TuneSiteCategory.Admin, "Admin")
        {
            AddSubPage(new SynthsAdminPage(this));
            AddSubPage(new MascotAdminPage(this));
        }
    }

    public abstract class AdminSubPage : TuneSubPage
    {
        protected override string SubPageSuffix => "AdminPage";
        public override bool IncludeInSiteMap => false;

        protected AdminSubPage(AdminPage sitePage) : base(sitePage)
        {
        }
    }

    public class SynthsAdminPage : AdminSubPage
    {
        public SynthsAdminPage(AdminPage sitePage) : base(sitePage)
        {
        }
    }

    public class MascotAdminPage : AdminSubPage
    {
        public MascotAdminPage(AdminPage sitePage) : base(sitePage)
        {
        }
    }
}
