/*
 * Drives the ListView of jam members, creating a JamMemberItem per row and fixing row size once
 * the list has been laid out.
 */
using System;
using JetBrains.Annotations;
using Lib.Behaviours;
using Veldetro.Core.Jams.Data;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Jams.Members
{
	[UsedImplicitly]
	public class JamMemberListController : ListController<JamMember, JamMemberItem>
	{
		public const float VideoAspectRatio = 16f / 9f;
		public const float VertPadding = 6f;
		public const float FixedVertHeight = 192;
		
		public readonly ActiveJamController ActiveJam;

		public JamMemberListController(ActiveJamController activeJam, ListView list, Action<JamMember> callback, params JamMember[] items) : base(activeJam.Context, list, callback, items)
		{
			ActiveJam = activeJam;
		}

		protected override JamMemberItem CreateController(VisualElement container)
		{
			return new JamMemberItem(this, container);
		}

		/// <summary>
		/// Vertical sizing comes from a 332px total: item width 332 - 12 = 320 and height 320 /
		/// (16/9) = 180, so a padded row is 192 tall, equal to FixedVertHeight.
		/// </summary>
		public float TotalWidth => 332f;
		public float VertItemWidth => TotalWidth - VertPadding * 2f;
		public float VertItemHeight => VertItemWidth / VideoAspectRatio;

		protected override void Setup()
		{
			base.Setup();
			Root.Rebuild();

			// Deferred so resolved styles exist; in horizontal mode the row height follows the
			// list's height on every geometry change, ignoring heights of 1 or less seen before
			// layout resolves.
			Root.schedule.Execute(() =>
			{
				if (ActiveJam.IsMemberListHoriz)
				{
					Root.RegisterCallback<GeometryChangedEvent>(_ =>
					{
						if (Root.resolvedStyle.height > 1)
						{
							Root.fixedItemHeight = Root.resolvedStyle.height;
						}
					});
				}
				else
				{
					Root.style.width = VertItemWidth + VertPadding * 2f;
					Root.fixedItemHeight = VertItemHeight + VertPadding * 2f;
				}
			});
		}
	}
}
