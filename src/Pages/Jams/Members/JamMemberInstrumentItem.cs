/*
 * Binds one jam instrument device to a list row: it shows the device's name, drives a volume
 * control that writes back to the instrument, and feeds a volume meter from the device's audio.
 * When the list rebinds the row, OnDataChanging moves the wave and synth PCM listeners from the
 * old device to the new one, so the meter reacts only to the device now shown. Dispose removes
 * those listeners for the last bound device.
 */
using Components.Volume;
using System;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using JetBrains.Annotations;
using Lib.Behaviours;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Songs;
using UnityEngine.UIElements;
using Object = UnityEngine.Object;

namespace Pages.Jams.Members
{
	[UsedImplicitly]
	public class JamMemberInstrumentItem : ListItemController<JamInstrumentDevice>
	{
		private readonly ActiveJamController _activeJamController;
		private readonly Label _nameLbl;
		private readonly VolumeControl _volumeControl;
		private readonly VolumeMeter _volumeMeter;

		public JamMemberInstrumentItem(ActiveJamController controller, VisualElement root) : base(controller.Context, root)
		{
			_activeJamController = controller;
			_nameLbl = Q<Label>("name");

			_volumeControl = new VolumeControl(Context, Q<VisualElement>("volumeControl"));
			_volumeControl.OnVolumeChanged.AddListener(OnVolumeChanged);
			_volumeMeter = new VolumeMeter(Context, Q<VisualElement>("volumeMeter"), false);
		}

		/// <summary>
		/// Listeners are swapped here, not in RenderData, so a reused row stops receiving the
		/// previous device's audio; the PCM hook is only made when the device has a synth.
		/// </summary>
		protected override void OnDataChanging(JamInstrumentDevice? oldData, JamInstrumentDevice? newData)
		{
			base.OnDataChanging(oldData, newData);

			if (oldData != null)
				oldData.OnWaveData.RemoveListener(OnWaveData);
			oldData?.Synth?.OnPcmDataReceived.RemoveListener(OnMidiData);

			if (newData != null)
				newData.OnWaveData.AddListener(OnWaveData);
			newData?.Synth?.OnPcmDataReceived.AddListener(OnMidiData);

			_volumeMeter.IsSynth = newData?.IsSynthDevice ?? false;
		}

		private void OnMidiData(float[] data)
		{
			_volumeMeter.UpdateVolume(data);
		}

		private void OnWaveData(byte[] data)
		{
			_volumeMeter.UpdateVolume(data);
		}

		/// <summary>
		/// Writes the control's value into the instrument; for synth devices the synth gain is then
		/// copied from the instrument's Gain, which is read after the new volume is set.
		/// </summary>
		private void OnVolumeChanged(short value)
		{
			Item.Instrument.Volume = value;
			if (Item.Synth != null)
			{
				Item.Synth.Gain = Item.Instrument.Gain;
			}
		}

		public override void RenderData()
		{
			base.RenderData();
			// Falls back to the instrument category in title words when the display name is null
			// or empty.
			_nameLbl.text = string.IsNullOrEmpty(Item.Instrument.DisplayName) ? Item.Instrument.InstrumentCategory.ToTitleWords() : Item.Instrument.DisplayName;
			_volumeControl.Volume = Item.Instrument.Volume;
			_volumeMeter.IsSynth = Item.IsSynthDevice;
		}

		public override void Dispose()
		{
			ItemData?.OnWaveData.RemoveListener(OnWaveData);
			ItemData?.Synth?.OnPcmDataReceived.RemoveListener(OnMidiData);
			base.Dispose();
		}
	}
}
