using IZ.Core.Contexts;
using Veldetro.Core.Sitemap;
using Lib;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Social
{
	/// <summary>
	/// Controller for social share buttons. Opens the share link of each social platform when
	/// its button is clicked.
	/// </summary>
	public class SocialShareController : TuneUiController
	{
		public SocialShareable Shareable { get; set; }

		public SocialShareController(IZContext context, VisualElement root) : base(context, root)
		{
			AddButtonCallback(Q<Button>("linkedin"), () => Share("linkedin"));
			AddButtonCallback(Q<Button>("facebook"), () => Share("facebook"));
			AddButtonCallback(Q<Button>("twitter"), () => Share("twitter"));
			AddButtonCallback(Q<Button>("reddit"), () => Share("reddit"));
		}

		/// <summary>
		/// Logs the share target before the null check, so clicks with no shareable are still
		/// recorded.
		/// </summary>
		private void Share(string to)
		{
			ZContexts.Information(Log, "[SHARE] {to} => {url}", to, Shareable?.GetShareHref(to));
			if ( Shareable == null ) return;
			// The share link is taken again here; the logged link came from a separate call.
			BlazorBridge.OpenExternalUrl(Shareable.GetShareHref(to));
		}
	}
}
