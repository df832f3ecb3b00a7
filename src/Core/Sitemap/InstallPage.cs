using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap;

/// <summary>Download page. The title names the kind of app; the description names each desktop
/// platform, since searchers query the platforms by name.</summary>
public class InstallPage : TuneSitePage {
	/// <summary>
	/// This page has no heading override and no extra field. The keywords are the two search
	/// phrases the page targets.
	/// </summary>
	public InstallPage(IZContext context)
		: base(context, TuneSiteCategory.Install, "Piano learning app for desktop", null,
			"Download Chordzy for macOS, Windows or Linux. Play a short piano part, see which " +
			"notes need work, and try again.", null,
			new[] { "piano learning app", "piano app for pc" }) {
	}
}
