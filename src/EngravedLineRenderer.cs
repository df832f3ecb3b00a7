/*
 * Draws one pooled straight line segment with a Unity LineRenderer from engraving options. It
 * turns the options into two local-space endpoints, a width, a colour and a sorting order. It
 * caches the values it last applied and writes to the LineRenderer only those that changed.
 * EnterPool resets the cache to sentinel values so the next Engrave compares against those rather
 * than the previous line.
 */
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Veldetro.Core.Engraving;
using Veldetro.Core.Engraving.Engravings;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class EngravedLineRenderer : TuneBehaviour, IPoolablePrefab, IEngravedLine
{
    public static float MinWidth; // i.e. lines aren't rendered less thick than this

    private LineRenderer _lr;
    private float _width;
    private Color _color;
    private int _sortingOrder;
    private bool _initialized;

    public override void EnterPool()
    {
        base.EnterPool();
        // Sentinel values for the cache. NaN endpoints never compare as Same, so both positions
        // are always rewritten after reuse.
        _sortingOrder = -1;
        _width = -1f;
        _p0 = _p1 = _unknown;
    }

    void Awake()
    {
        _lr = GetComponent<LineRenderer>();
        _lr.positionCount = 2;
        _lr.useWorldSpace = false;
        _initialized = true;
    }

    static readonly Vector3 _unknown = new Vector3(float.NaN, float.NaN, float.NaN);
    Vector3 _p0 = _unknown;
    Vector3 _p1 = _unknown;
    /// <summary>
    /// float.Equals treats NaN as equal to NaN, so the extra NaN check on b is what keeps the
    /// _unknown sentinel from ever matching.
    /// </summary>
    static bool Same(Vector3 a, Vector3 b) =>
        a.x.Equals(b.x) && a.y.Equals(b.y) && a.z.Equals(b.z) && !float.IsNaN(b.x);

    public EngravedLineRenderer Engrave(EngraverOptions opts)
    {
        // Engrave can be called before Unity has run Awake, for example on an inactive object, so
        // it initialises the LineRenderer here.
        if (!_initialized)
            Awake();
        var localPosition = opts.LocalPosition;
        var size = opts.Size;
        var v1 = new Vector3(localPosition.X, localPosition.Y);
        // The second endpoint is the first offset by the size: position (1,2) with size (3,0)
        // gives a horizontal line from (1,2) to (4,2).
        var v2 = new Vector3(localPosition.X + size.Width, localPosition.Y + size.Height);
        // For example, a style thickness of 0.5 at scale 0.1 gives 0.05, which is raised to
        // MinWidth if MinWidth is larger.
        var width = Mathf.Max(EngravingStyles.ToLineThickness(opts.Style.Value) * opts.Scale, MinWidth);
        var color = EngravingStyles.ToZColor(opts.Style.Value, opts.Grade).ToUnityColor();
        // The style's numeric enum value becomes the sorting order, so styles layer in enum order.
        var sortingOrder = (int)opts.Style;
        // When nothing has changed, no LineRenderer property is touched.
        if (Same(v1, _p0)
            && Same(v2, _p1)
            && Mathf.Approximately(width, _width)
            && color == _color
            && (sortingOrder == _sortingOrder))
            return this;
        if (!Same(v1, _p0))
        {
            _lr.SetPosition(0, v1);
            _p0 = v1;
        }
        if (!Same(v2, _p1))
        {
            _lr.SetPosition(1, v2);
            _p1 = v2;
        }
        if (!Mathf.Approximately(width, _width))
        {
            _lr.widthMultiplier = width;
            _width = width;
        }
        if (color != _color)
        {
            _lr.startColor = color;
            _lr.endColor = color;
            _color = color;
        }
        if (sortingOrder != _sortingOrder)
        {
            _lr.sortingOrder = sortingOrder;
            _sortingOrder = sortingOrder;
        }
        return this;
    }
}
