/*
 * Shows a jam's join link and code, and copies the link to the clipboard through BlazorBridge when
 * the copy button is pressed. The link is the app URL plus "/jam/join/" plus the key, built once
 * in the constructor. RenderData rewrites the instruction text, replacing any "Copied" message.
 */
using IZ.Core.Contexts;
using Lib;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Pages.Jams
{
	public class ShareJamController : TuneUiController
	{
		private readonly Label _linkLbl;
		private readonly Button _copyBtn;
		private readonly Label _instructionsLbl;
		private readonly string _key;
		private readonly string _url;

		public ShareJamController(IZContext context, VisualElement root, string key) : base(context, root)
		{
			_linkLbl = Q<Label>("linkLbl");
			_copyBtn = Q<Button>("copyBtn");
			_instructionsLbl = Q<Label>("instructionsLbl");
			_key = key;
			_url = context.App.Url + "/jam/join/" + key;
			_copyBtn.clicked += ClickedCopy;
		}

		private void ClickedCopy()
		{
			BlazorBridge.CopyToClipboard(_url);
			_instructionsLbl.text = "Copied to clipboard!";
		}

		public override void RenderData()
		{
			base.RenderData();
			_linkLbl.text = _url;
			_instructionsLbl.text = $"Others can join with code: <b>{_key}</b>";
		}

		public override void Dispose()
		{
			_copyBtn.clicked -= ClickedCopy;
			base.Dispose();
		}
	}
}
