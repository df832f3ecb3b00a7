// Stand-in for UnityEngine.LineRenderer: a polyline with a width and a colour gradient along it.
using System;

namespace UnityEngine
{
    public sealed class LineRenderer : Renderer
    {
        private Vector3[] _positions = { Vector3.zero, new Vector3(0, 0, 1) };
        private Gradient _gradient = new Gradient();

        public int positionCount
        {
            get => _positions.Length;
            set => Array.Resize(ref _positions, Math.Max(0, value));
        }

        public bool useWorldSpace { get; set; } = true;

        public bool loop { get; set; }

        public float startWidth { get; set; } = 1;

        public float endWidth { get; set; } = 1;

        public float widthMultiplier { get; set; } = 1;

        public Color startColor
        {
            get => _gradient.Evaluate(0);
            set => _gradient.SetEnd(0, value);
        }

        public Color endColor
        {
            get => _gradient.Evaluate(1);
            set => _gradient.SetEnd(1, value);
        }

        public Gradient colorGradient
        {
            get => _gradient.Copy();
            set => _gradient = value?.Copy() ?? new Gradient();
        }

        public void SetPosition(int index, Vector3 position) => _positions[index] = position;

        public Vector3 GetPosition(int index) => _positions[index];

        internal Vector3 WorldPosition(int index) => useWorldSpace ? _positions[index] : transform.TransformPoint(_positions[index]);

        /// <summary>
        /// Width here is a straight blend of startWidth and endWidth, while in Unity those two set
        /// widthCurve, which can hold any curve.
        /// </summary>
        internal float WidthAt(float t) => (startWidth + (endWidth - startWidth) * t) * widthMultiplier;

        internal Color ColorAt(float t) => _gradient.Evaluate(t);
    }
}
