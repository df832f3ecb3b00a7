// Stands in for Unity UI Toolkit's custom drawing: MeshGenerationContext given to generateVisualContent and its Painter2D, which keeps the drawn paths as point lists.
using System;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public enum LineJoin
    {
        Miter,
        Bevel,
        Round
    }

    public enum LineCap
    {
        Butt,
        Round
    }

    public class MeshGenerationContext
    {
        internal MeshGenerationContext(VisualElement element)
        {
            visualElement = element;
            painter2D = new Painter2D();
        }

        public VisualElement visualElement { get; }
        public Painter2D painter2D { get; }
    }

    public class Painter2D : IDisposable
    {
        internal sealed class DrawnPath
        {
            public readonly List<List<Vector2>> Subpaths = new();
            public Color Color;
            public float Width;
            public bool Filled;
        }

        private readonly List<List<Vector2>> _path = new();

        public float lineWidth { get; set; } = 1;
        public Color strokeColor { get; set; } = Color.black;
        public Color fillColor { get; set; } = Color.white;
        public LineJoin lineJoin { get; set; }
        public LineCap lineCap { get; set; }
        internal List<DrawnPath> Drawn { get; } = new();

        public void BeginPath() => _path.Clear();

        public void MoveTo(Vector2 pos) => _path.Add(new List<Vector2> { pos });

        public void LineTo(Vector2 pos)
        {
            if (_path.Count == 0)
                MoveTo(pos);
            else
                _path[_path.Count - 1].Add(pos);
        }

        public void ClosePath()
        {
            if (_path.Count > 0 && _path[_path.Count - 1].Count > 0)
                _path[_path.Count - 1].Add(_path[_path.Count - 1][0]);
        }

        public void Stroke() => Keep(strokeColor, false);

        public void Fill() => Keep(fillColor, true);

        private void Keep(Color color, bool filled)
        {
            DrawnPath stroke = new DrawnPath { Color = color, Width = lineWidth, Filled = filled };
            foreach (List<Vector2> subpath in _path)
                stroke.Subpaths.Add(new List<Vector2>(subpath));
            Drawn.Add(stroke);
        }

        public void Dispose()
        {
            _path.Clear();
        }
    }
}
