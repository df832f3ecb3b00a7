using System;
using System.Collections.Generic;
using System.Linq;

namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// An outline drawn with moves, lines and cubic curves. Curves are kept as line runs, so the
    /// contours are plain point lists.
    /// </summary>
    public class ZPath
    {
        private const int CurveSegments = 16;

        private readonly List<List<ZPoint>> _contours = new();
        private List<ZPoint> _current;
        private ZPoint _closedStart;

        public void MoveTo(float x, float y)
        {
            _current = new List<ZPoint> { new(x, y) };
            _contours.Add(_current);
        }

        public void LineTo(float x, float y)
        {
            if (_current == null) MoveTo(_closedStart.X, _closedStart.Y);
            _current.Add(new ZPoint(x, y));
        }

        public void CubicTo(float x1, float y1, float x2, float y2, float x, float y, int segments = CurveSegments)
        {
            if (_current == null) MoveTo(_closedStart.X, _closedStart.Y);
            var start = _current[_current.Count - 1];
            for (var i = 1; i <= segments; i++)
            {
                var t = (float)i / segments;
                var u = 1 - t;
                var a = u * u * u;
                var b = 3 * u * u * t;
                var c = 3 * u * t * t;
                var d = t * t * t;
                _current.Add(new ZPoint(a * start.X + b * x1 + c * x2 + d * x, a * start.Y + b * y1 + c * y2 + d * y));
            }
        }

        /// <summary>
        /// Ends the contour, which is filled as closed; drawing on starts a new contour from its
        /// first point.
        /// </summary>
        public void Close()
        {
            if (_current == null) return;
            _closedStart = _current[0];
            _current = null;
        }

        public IEnumerable<IEnumerable<ZPoint>> GetContours() => _contours;

        public ZRect Bounds
        {
            get
            {
                var points = _contours.SelectMany(c => c).ToList();
                if (points.Count == 0) return new ZRect(0, 0, 0, 0);
                var minX = points.Min(p => p.X);
                var minY = points.Min(p => p.Y);
                return new ZRect(minX, minY, points.Max(p => p.X) - minX, points.Max(p => p.Y) - minY);
            }
        }
    }
}
