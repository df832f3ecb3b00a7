// Stand-in for UnityEngine.Rect: an axis-aligned rectangle.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        private float _x;
        private float _y;
        private float _width;
        private float _height;

        public Rect(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y)
        {
        }

        public static Rect zero => new Rect(0, 0, 0, 0);

        public float x { get => _x; set => _x = value; }

        public float y { get => _y; set => _y = value; }

        public float width { get => _width; set => _width = value; }

        public float height { get => _height; set => _height = value; }

        public Vector2 position
        {
            get => new Vector2(_x, _y);
            set
            {
                _x = value.x;
                _y = value.y;
            }
        }

        public Vector2 size
        {
            get => new Vector2(_width, _height);
            set
            {
                _width = value.x;
                _height = value.y;
            }
        }

        public Vector2 center => new Vector2(_x + _width / 2, _y + _height / 2);

        public Vector2 min => new Vector2(xMin, yMin);

        public Vector2 max => new Vector2(xMax, yMax);

        /// <summary>
        /// With a negative width, the larger and smaller edges swap roles here: for x 10 and width
        /// -4, xMin is 6 and xMax is 10. In Unity, xMin is x and xMax is x plus width. Contains and
        /// Overlaps are built on these, so they treat a flipped rect as its normal one.
        /// </summary>
        public float xMin
        {
            get => Math.Min(_x, _x + _width);
            set
            {
                float old = xMax;
                _x = value;
                _width = old - _x;
            }
        }

        public float yMin
        {
            get => Math.Min(_y, _y + _height);
            set
            {
                float old = yMax;
                _y = value;
                _height = old - _y;
            }
        }

        public float xMax
        {
            get => Math.Max(_x, _x + _width);
            set => _width = value - _x;
        }

        public float yMax
        {
            get => Math.Max(_y, _y + _height);
            set => _height = value - _y;
        }

        public bool Contains(Vector2 point) => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;

        public bool Contains(Vector3 point) => Contains(new Vector2(point.x, point.y));

        public bool Overlaps(Rect other) => other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;

        public static bool operator ==(Rect a, Rect b) => a.Equals(b);

        public static bool operator !=(Rect a, Rect b) => !a.Equals(b);

        public bool Equals(Rect other) => _x == other._x && _y == other._y && _width == other._width && _height == other._height;

        public override bool Equals(object other) => other is Rect r && Equals(r);

        public override int GetHashCode() => HashCode.Combine(_x, _y, _width, _height);

        public override string ToString() => $"(x:{_x:F2}, y:{_y:F2}, width:{_width:F2}, height:{_height:F2})";
    }
}
