/*
 * Renders one jam member as a list row, showing the name with that member's audio delay and either
 * their video frame or a user icon. Row sizing is set once at construction and depends on whether
 * the member list is horizontal or vertical.
 */
using JetBrains.Annotations;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Jams.Data;
using UnityEngine.UIElements;

namespace Pages.Jams.Members
{
	[UsedImplicitly]
	public class JamMemberItem : ListItemController<JamMember>
	{
		private JamMemberListController _controller;
		private readonly ActiveJamController _activeJam;
		private readonly Label _nameLabel;
		private readonly VisualElement _userIcon;
		private readonly Image _stream;

		public JamMemberItem(JamMemberListController controller, VisualElement root) : base(controller.ActiveJam.Context, root)
		{
			_controller = controller;
			_activeJam = controller.ActiveJam;
			_nameLabel = Q<Label>("name");
			_userIcon = Q<VisualElement>("userIcon");
			_stream = Q<Image>("stream");
			Root.style.flexShrink = 0;
			Root.style.flexGrow = 1;
			// Horizontal rows first fill 100% height, then after a scheduled layout pass take the
			// grandparent's resolved height and a 16:9 width; for example, 180px high gives 320px
			// wide.
			if (controller.ActiveJam.IsMemberListHoriz)
			{
				Root.style.height = new Length(100, LengthUnit.Percent);
				Root.schedule.Execute(() =>
				{
					float parentHeight = Root.parent.parent.resolvedStyle.height;
					Root.style.height = parentHeight;
					Root.style.width = parentHeight * JamMemberListController.VideoAspectRatio;
				});
			}
			else
			{
				// Vertical rows get VertPadding on every side, so the outer size is the item size
				// plus twice the padding: 320 + 12 = 332 wide and 180 + 12 = 192 tall.
				Root.style.paddingBottom = JamMemberListController.VertPadding;
				Root.style.paddingLeft = JamMemberListController.VertPadding;
				Root.style.paddingRight = JamMemberListController.VertPadding;
				Root.style.paddingTop = JamMemberListController.VertPadding;
				Root.style.width = controller.VertItemWidth + JamMemberListController.VertPadding * 2;
				Root.style.height = controller.VertItemHeight + JamMemberListController.VertPadding * 2;
			}
		}

		public override void RenderData()
		{
			if (ItemData == null)
			{
				return;
			}
			// The delay is null when the API reports none, which leaves the subscript empty.
			string? memberDelay = _activeJam.Api.GetMemberAudioDelay(Item.Id)?.ToString();
			
			_nameLabel.text = ItemData.Name + $" <sub>{memberDelay}</sub>";
			UnityEngine.Texture? videoTexture = _activeJam.GetMemberVideoTexture(Item.Id);
			bool hasTexture = videoTexture != null;
			_stream.image = videoTexture;
			// Exactly one of icon and stream is displayed: the stream when a texture exists, the
			// icon otherwise.
			_userIcon.SetDisplayHidden(hasTexture);
			_stream.SetDisplayHidden(!hasTexture);
		}
	}
}
