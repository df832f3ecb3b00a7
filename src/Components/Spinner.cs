/*
 * Draws a spinning ring by rotating a child element on a scheduled timer that starts in the
 * constructor and keeps running for as long as the element's scheduler runs it.
 */
using UnityEngine;
using UnityEngine.UIElements;

namespace Components
{
    public class Spinner : VisualElement
    {
        private const long TickMs = 33;
        private const float DegreesPerTick = 12f; // 360 / (1000/33) ≈ one sec per revolution
        private float _angle;
        private readonly VisualElement _ring = new() { pickingMode = PickingMode.Ignore };

        public Spinner()
        {
            AddToClassList("spinner");
            _ring.AddToClassList("spinnerRing");
            Add(_ring);
            schedule.Execute(Turn).Every(TickMs);
        }

        private void Turn()
        {
            // Wraps at 360; for example, 348 + 12 = 360 becomes 0.
            _angle = (_angle + DegreesPerTick) % 360f;
            _ring.style.rotate = new StyleRotate(new Rotate(new Angle(_angle, AngleUnit.Degree)));
        }
    }
}
