/*
 * Drives a draggable slider whose knob and label track a value clamped to Min and Max, with a
 * concrete integer version below. Pointer down on the knob or label starts a drag and captures the
 * pointer. Each move maps the pointer's x across the bar to a value through GetValue, and pointer
 * up ends the drag. OnValueChanged fires with false for each changed value while dragging, and
 * with true once when the drag ends. Setting Value, Min or Max goes through UpdateValue, which
 * clamps and redraws, deferring the redraw until the bar has a width.
 */
using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Sliders
{
	public abstract class SliderController<TValue> : TuneUiController where TValue : struct, IComparable, IFormattable, IConvertible
	{
		public const string DraggingClass = "dragging";

		private readonly VisualElement _bar;
		private readonly VisualElement _knob;
		private readonly Label _label;

		/// <summary>
		/// The bool is true only on drag end. Setting Value from code never raises this event.
		/// </summary>
		public UnityEvent<TValue, bool> OnValueChanged = new UnityEvent<TValue, bool>();

		private bool _isDragging;
		private string _units;
		private TValue _value;
		private TValue _min;
		private TValue _max;

		public string Units
		{
			get => _units;
			set
			{
				_units = value;
				SetLabelText(_value);
			}
		}

		public TValue Value
		{
			get => _value;
			// The equality check is skipped, so label and knob redraw even when the value is
			// unchanged.
			set => UpdateValue(_value = value, false);
		}

		public TValue Min
		{
			get => _min;
			set
			{
				_min = value;
				UpdateValue(_value);
			}
		}

		public TValue Max
		{
			get => _max;
			set
			{
				_max = value;
				UpdateValue(_value);
			}
		}

		/// <summary>
		/// Min is checked first, so if Min exceeds Max the result is Max.
		/// </summary>
		private TValue Constrain(TValue val)
		{
			if ( val.CompareTo(Min) < 0 ) val = Min;
			if ( val.CompareTo(Max) > 0 ) val = Max;
			return val;
		}

		private bool IsDragTarget(IEventHandler eh)
		{
			return eh == _knob || eh == _label;
		}

		private void OnPointerDown(PointerDownEvent evt)
		{
			if ( IsDragTarget(evt.target) )
			{
				_isDragging = true;
				// Capturing keeps move and up events arriving at the knob after the pointer leaves
				// it mid-drag.
				_knob.CapturePointer(evt.pointerId);
				evt.StopPropagation();
				_knob.AddToClassList(DraggingClass);
				_label.AddToClassList(DraggingClass);
			}
		}

		private void OnPointerUp(PointerUpEvent evt)
		{
			if ( !_isDragging ) return;
			_isDragging = false;
			_knob.ReleasePointer(evt.pointerId);
			evt.StopPropagation();
			_knob.RemoveFromClassList(DraggingClass);
			_label.RemoveFromClassList(DraggingClass);
			OnValueChanged.Invoke(_value, true);
		}

		private void OnPointerMove(PointerMoveEvent evt)
		{
			if ( !_isDragging ) return;
			var pos = _bar.WorldToLocal(evt.position);
			var width = _bar.resolvedStyle.width;
			// Clamping pins drags past either end to 0 or 1, e.g. x = 150 on a 200-wide bar gives
			// 0.75.
			var per = (Mathf.Clamp(pos.x, 0f, width) / width);
			if ( UpdateValue(GetValue(per)) ) OnValueChanged.Invoke(_value, false);
			evt.StopPropagation();
		}

		private bool UpdateValue(TValue newValue, bool checkEquality = true)
		{
			newValue = Constrain(newValue);
			// Drag moves keep the equality check, so an unchanged value neither redraws nor raises
			// OnValueChanged.
			if ( checkEquality && newValue.Equals(_value) ) return false;
			_value = newValue;
			// Before layout the bar has no resolved width, so the redraw is retried on the
			// scheduler until a width exists. It then reapplies newValue without the equality
			// check.
			if ( _bar.resolvedStyle.width <= 0 )
				_bar.schedule.Execute(() =>
				{
					if ( _bar.resolvedStyle.width > 0 ) UpdateValue(newValue, false);
				}).Until(() => _bar.resolvedStyle.width > 0);
			else
			{
				SetLabelText(_value);
				SetKnobPosition(_value);
			}

			return true;
		}

		private void SetLabelText(TValue newValue)
		{
			// Units follow as superscript, e.g. 42 with "%" gives "42<sup>%</sup>".
			_label.text = newValue + (Units == null ? "" : "<sup>" + Units + "</sup>");
		}

		private void SetKnobPosition(TValue newValue)
		{
			var per = GetPercentage(newValue);
			_knob.style.left = _bar.resolvedStyle.width * per;
		}

		protected abstract TValue GetValue(float percent);

		protected abstract float GetPercentage(TValue value);

		protected SliderController(IZContext context, VisualElement root) : base(context, root)
		{
			_bar = Q<VisualElement>("bar");
			_knob = Q<VisualElement>("knob");
			_label = Q<Label>("label");
			_knob.RegisterCallback<PointerDownEvent>(OnPointerDown);
			_knob.RegisterCallback<PointerUpEvent>(OnPointerUp);
			_knob.RegisterCallback<PointerMoveEvent>(OnPointerMove);
		}

		public override void Dispose()
		{
			base.Dispose();
			_knob.UnregisterCallback<PointerDownEvent>(OnPointerDown);
			_knob.UnregisterCallback<PointerUpEvent>(OnPointerUp);
			_knob.UnregisterCallback<PointerMoveEvent>(OnPointerMove);
		}
	}

	public class SliderIntController : SliderController<int>
	{
		public SliderIntController(IZContext context, VisualElement root, int? min = null, int? max = null, string units = null) : base(context, root)
		{
			// Each setter reclamps the current value. Without arguments the range is 0 to 100.
			Min = min ?? 0;
			Max = max ?? 100;
			Units = units;
		}

		private int Range => Max - Min;

		/// <summary>
		/// The result truncates toward zero, e.g. 0.999 over 0 to 100 gives 99.
		/// </summary>
		protected override int GetValue(float percent) => (int)(percent * Range + Min);

		/// <summary>
		/// Inverse of GetValue, e.g. 25 in a 0 to 100 range gives 0.25.
		/// </summary>
		protected override float GetPercentage(int value) => ((float)(value - Min)) / Range;
	}
}
