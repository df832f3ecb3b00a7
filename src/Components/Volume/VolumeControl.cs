/*
 * Links mute and unmute buttons and a 0–100 integer slider to a single short volume. Slider
 * changes apply only once the drag is done. Setting Volume from code updates the slider without
 * raising OnVolumeChanged. Changes made by the user through the buttons or the slider raise it.
 */
using Components.Sliders;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Volume
{
	public class VolumeControl : TuneUiController
	{
		readonly Button _muteBtn;
		readonly Button _unMuteBtn;
		readonly SliderIntController _volumeSliderController;

		/// <summary>
		/// Only one of the two buttons is shown: mute while above 0, unmute at 0 or below.
		/// </summary>
		short _volume;

		public short Volume
		{
			get { return _volume; }
			// Changes made from code update the slider but fire no event, so the listener is not
			// told about its own change.
			set { SetVolume(value, true, false); }
		}

		public readonly UnityEvent<short> OnVolumeChanged = new();

		public VolumeControl(IZContext context, VisualElement root) : base(context, root)
		{
			_muteBtn = root.Q<Button>("muteBtn");
			_unMuteBtn = root.Q<Button>("unMuteBtn");
			_volumeSliderController = new(context, Q<VisualElement>("volumeSliderInt"), 0, 100);
			_volumeSliderController.OnValueChanged.AddListener(OnVolumeSliderChanged);

			_muteBtn.clicked += SetMuted;
			_unMuteBtn.clicked += SetUnMuted;
		}

		void OnVolumeSliderChanged(int val, bool done)
		{
			// Intermediate drag values are ignored, so OnVolumeChanged fires once per completed
			// drag.
			if (done)
				SetVolume((short)val, false);
		}

		void SetMuted() => SetVolume(0);
		/// <summary>
		/// Unmuting restores full volume (100), not the level before muting.
		/// </summary>
		void SetUnMuted() => SetVolume(100);

		void SetVolume(short value, bool updateSlider = true, bool callback = true)
		{
			_volume = value;
			UpdateVolumeButtons();
			if (updateSlider)
				_volumeSliderController.Value = value;
			if (callback)
				OnVolumeChanged.Invoke(_volume);
		}

		void UpdateVolumeButtons()
		{
			VisualElements.SetDisplayHidden(_muteBtn, _volume <= 0);
			VisualElements.SetDisplayHidden(_unMuteBtn, _volume > 0);
		}

		public override void Dispose()
		{
			_muteBtn.clicked -= SetMuted;
			_unMuteBtn.clicked -= SetUnMuted;
			_volumeSliderController.OnValueChanged.RemoveListener(OnVolumeSliderChanged);
			_volumeSliderController.Dispose();

			base.Dispose();
		}
	}
}
