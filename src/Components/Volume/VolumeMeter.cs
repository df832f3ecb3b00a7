/*
 * Renders a segmented level meter from audio samples. Each sample buffer is reduced to a volume
 * percentage and scaled by VolumeFactor. The result is then smoothed so the meter rises at once
 * and falls off slowly. Every five percent lights one more tick, and the colour of each tick
 * depends on its position unless the meter is in synth mode.
 */
using System.Collections.Generic;
using System.Linq;
using Audio;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine;
using UnityEngine.UIElements;

namespace Components.Volume
{
	public class VolumeMeter : TuneUiController
	{
		readonly VisualElement _container;
		float _lastVolume;

		public bool IsSynth = false;
		
		List<VisualElement> _ticks = new ();
		List<VisualElement> _backgrounds = new ();

		const string OffClass = "grayLighterBk";
		const string GreenClass = "successMedBk";
		const string YellowClass = "warnMedBk";
		const string RedClass = "errorMedBk";
		
		/// <summary>
		/// Ticks 0–15 are green, 16–17 are yellow, and 18 and up are red.
		/// </summary>
		static string GetActiveClass(int tickNum)
		{
			if (tickNum >= 18)
				return RedClass;
			if (tickNum >= 16)
				return YellowClass;
			return GreenClass;
		}

		public float VolumeFactor { get; set; } = 1f;

		void SetCurrentVolume(float percent)
		{
			percent *= VolumeFactor;
			// Rising values apply at once; falling values move 5% of the way per call, so 0.8
			// dropping to 0 gives 0.76.
			var vol = (percent > _lastVolume) ? percent : Mathf.Lerp(_lastVolume, percent, 0.05f);
			_lastVolume = vol;
			
			// Integer steps of five percent: 0.87 gives 87 / 5 = 17, which lights ticks 0–16.
			var level = (int) (vol * 100) / 5;
			
			for (var i = 0; i < _backgrounds.Count; ++i)
			{
				_backgrounds[i].SetActiveClass(i < level, IsSynth ? GreenClass : GetActiveClass(i), OffClass, OffClass, GreenClass, YellowClass, RedClass);
			}
		}

		public void UpdateVolume(byte[] data) => UpdateVolume(AudioBuffer.Pcm8ToFloat(data));
		public void UpdateVolume(float[] pcm)
		{
			// Synth mode passes 0.2 instead of 0.7 to the volume calculation and keeps every lit
			// tick green.
			SetCurrentVolume(AudioBuffer.GetVolumePercentage(pcm, IsSynth ? 0.2f : 0.7f));
		}
		
		public VolumeMeter(IZContext context, VisualElement root, bool isSynth = false) : base(context, root)
		{
			IsSynth = isSynth;
			_container = Q<VisualElement>("container");
			
			foreach (var element in _container.Children())
			{
				_ticks.Add(element);
				// Each tick must have a child element; First throws InvalidOperationException on a
				// childless one.
				_backgrounds.Add(element.Children().First()); // current impl has nested VE
			}
			
			// Draws the meter once from an empty buffer so the ticks start with a defined class.
			UpdateVolume(new byte[0]);
		}
	}
}
