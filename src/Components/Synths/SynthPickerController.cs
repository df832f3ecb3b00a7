/*
 * Lets the user pick a synthesizer in two steps. A category dropdown lists groups built from the
 * available and owned synths, and a second dropdown lists item ids in the chosen group. Picking a
 * category refills the ids and selects the group's first synth, which reports through
 * OnSynthChanged. SetCurrentSynth sets both dropdowns without notification, so changes made from
 * code raise no event. SetMySynths rebuilds the groups and reapplies the current synth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Client;
using Veldetro.Core.Synths;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Synths
{
	public class SynthPickerController : TuneUiController
	{
		private readonly DropdownField _instrumentCategoryDropdown;
		private readonly DropdownField _synthItemIdDropdown;

		private readonly List<InstrumentSynthesizer> _availableSynths;
		private List<SynthChoiceGroup> _groups;
		private SynthChoiceGroup _group;
		private InstrumentSynthesizer _current;

		public readonly UnityEvent<InstrumentSynthesizer> OnSynthChanged = new UnityEvent<InstrumentSynthesizer>();

		public SynthPickerController(IZContext context, VisualElement root,
			IEnumerable<InstrumentSynthesizer> synths = null) : base(context, root)
		{
			_groups = new List<SynthChoiceGroup>();
			// Without an explicit list, the public synthesizers from the shared cache are used.
			_availableSynths = (synths ?? Tune.Me.SynthDefCache.PublicSynthesizers).ToList();

			_instrumentCategoryDropdown = Q<DropdownField>("instrumentCategory");
			_synthItemIdDropdown = Q<DropdownField>("synthItemId");

			SetMySynths(new List<InstrumentSynthesizer>());

			_instrumentCategoryDropdown.RegisterValueChangedCallback(OnInstrumentCategoryChanged);
			_synthItemIdDropdown.RegisterValueChangedCallback(OnSynthItemIdChanged);
		}

		public void SetMySynths(IEnumerable<InstrumentSynthesizer> mine)
		{
			_groups = AccountInstrumentClient.SynthGroups(_availableSynths, mine);
			_instrumentCategoryDropdown.choices = _groups.Select(g => g.Label).ToList();
			// Regrouping can move the current synth to another group, so its group and dropdown
			// values are recomputed.
			if ( _current != null ) SetCurrentSynth(_current);
		}

		public void SetCurrentSynth(InstrumentSynthesizer synth)
		{
			_current = synth;
			_group = AccountInstrumentClient.GroupFor(_groups, synth);
			_instrumentCategoryDropdown.SetValueWithoutNotify(_group?.Label ?? "");
			// RenderData runs first so the id dropdown's choices already hold the group's ids when
			// its value is set.
			RenderData();
			_synthItemIdDropdown.SetValueWithoutNotify(synth.ItemId);
		}

		private void OnInstrumentCategoryChanged(ChangeEvent<string> e)
		{
			var idx = _instrumentCategoryDropdown.index;
			// Out-of-range indexes, such as -1 when nothing is selected, are ignored.
			if ( idx < 0 || idx >= _groups.Count ) return;
			_group = _groups[idx];
			RenderData();
			var first = _group.Synths.FirstOrDefault();
			// Assigning value with notification lets OnSynthItemIdChanged report the synth, though
			// an unchanged id sends no change.
			if ( first != null ) _synthItemIdDropdown.value = first.ItemId;
		}

		private void OnSynthItemIdChanged(ChangeEvent<string> e)
		{
			var synth = _group?.Synths.FirstOrDefault(s => s.ItemId == e.newValue);
			if ( synth == null ) return;
			_current = synth;
			OnSynthChanged.Invoke(synth);
		}

		public override void RenderData()
		{
			base.RenderData();
			// The category dropdown is hidden when there is one group or none.
			_instrumentCategoryDropdown.SetDisplayVisible(_groups.Count > 1);
			_synthItemIdDropdown.choices = _group?.Synths.Select(s => s.ItemId).ToList() ?? new List<string>();
		}

		public override void Dispose()
		{
			_instrumentCategoryDropdown.UnregisterValueChangedCallback(OnInstrumentCategoryChanged);
			_synthItemIdDropdown.UnregisterValueChangedCallback(OnSynthItemIdChanged);
			base.Dispose();
		}
	}
}
