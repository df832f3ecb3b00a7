// Stands in for Unity UI Toolkit's custom drawing: MeshGenerationContext given to generateVisualContent and its Painter2D, which keeps the drawn paths as point lists.
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public class MeshGenerationContext
    {
        internal MeshGenerationContext()
        {
            painter2D = new Painter2D();
        }

        public Painter2D painter2D { get; }
    }

    public class Painter2D
    {
        internal sealed class DrawnPath
        {
            public readonly List<List<Vector2>> Subpaths = new();
            public Color Color;
            public float Width;
        }

        private readonly List<List<Vector2>> _path = new();

        public float lineWidth { get; set; } = 1;
        public Color strokeColor { get; set; } = Color.black;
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

        /// <summary>
        /// Stroke only records a copy of the current subpaths with the stroke color and width,
        /// while Unity's Painter2D tessellates them into mesh geometry.
        /// </summary>
        public void Stroke()
        {
            DrawnPath stroke = new DrawnPath { Color = strokeColor, Width = lineWidth };
            foreach (List<Vector2> subpath in _path)
                stroke.Subpaths.Add(new List<Vector2>(subpath));
            Drawn.Add(stroke);
        }
    }
}
