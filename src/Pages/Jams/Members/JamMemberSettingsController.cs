/*
 * Builds the settings view for one jam member, filling its instruments ListView with the devices
 * the active jam reports for that member.
 */
using System.Collections.Generic;
using IZ.Core.Contexts;
using JetBrains.Annotations;
using Lib.Behaviours;
using Veldetro.Core.Jams.Data;
using UnityEngine.UIElements;
using Object = UnityEngine.Object;

namespace Pages.Jams.Members
{
	[UsedImplicitly]
	public class JamMemberSettingsController : TuneUiController
	{
		private readonly ActiveJamController _activeJamController;
		private readonly JamMember _member;
		private readonly JamMemberInstrumentList _instrumentList;

		public JamMemberSettingsController(ActiveJamController controller, VisualElement root, JamMember member) : base(controller.Context, root)
		{
			_activeJamController = controller;
			_member = member;
			// A null device list from the controller becomes an empty list, so the ListView starts
			// with no rows; no selection callback is given.
			_instrumentList = new JamMemberInstrumentList(controller, Q<ListView>("instruments"), null, (controller.GetInstrumentsForMember(member.Id) ?? new List<JamInstrumentDevice>()).ToArray());
		}
	}
}
