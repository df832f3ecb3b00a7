/*
 * Wraps a ListView of jam instrument devices and gives each visual row a JamMemberInstrumentItem.
 */
using System;
using JetBrains.Annotations;
using Lib.Behaviours;
using Veldetro.Core.Jams.Data;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Jams.Members
{
	public class JamMemberInstrumentList : ListController<JamInstrumentDevice, JamMemberInstrumentItem>
	{
		private readonly ActiveJamController _activeJamController;

		public JamMemberInstrumentList(ActiveJamController controller, ListView list, Action<JamInstrumentDevice> callback, params JamInstrumentDevice[] items) : base(controller.Context, list, callback, items)
		{
			_activeJamController = controller;
		}

		/// <summary>
		/// Called by the base list for each row container; every row shares the same active jam
		/// controller.
		/// </summary>
		protected override JamMemberInstrumentItem CreateController(VisualElement container)
		{
			return new JamMemberInstrumentItem(_activeJamController, container);
		}
	}
}
