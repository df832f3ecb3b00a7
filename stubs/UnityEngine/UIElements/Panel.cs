// Stands in for Unity UI Toolkit's panel: IPanel (visual tree root, Pick, focus controller), FocusController, pointer routing (picking, hover enter/leave, clicks, capture) and the per-frame panel update (schedule, layout, geometry events).
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public interface IPanel
    {
        VisualElement visualTree { get; }
        FocusController focusController { get; }
        VisualElement Pick(Vector2 point);
    }

    public class FocusController
    {
        internal FocusController()
        {
        }

        public Focusable focusedElement { get; private set; }

        /// <summary>
        /// Only FocusOutEvent and FocusInEvent are sent here, while Unity's focus change also sends
        /// BlurEvent and FocusEvent.
        /// </summary>
        internal void SwitchFocus(Focusable next)
        {
            Focusable previous = focusedElement;
            if (previous == next)
                return;
            focusedElement = null;
            if (previous is VisualElement old)
            {
                using FocusOutEvent outEvt = FocusOutEvent.GetPooled(old, next);
                old.SendEvent(outEvt);
            }
            if (next is VisualElement element)
            {
                using FocusInEvent inEvt = FocusInEvent.GetPooled(element, previous);
                element.SendEvent(inEvt);
                focusedElement = next;
            }
        }

        public void IgnoreEvent(EventBase evt) => evt?.PreventDefault();

        internal void Forget(VisualElement element)
        {
            if (focusedElement == element)
                focusedElement = null;
        }
    }

    internal sealed class BaseVisualElementPanel : IPanel
    {
        private static readonly List<BaseVisualElementPanel> Panels = new();
        private static bool _stepAdded;

        private readonly VisualElement _root;
        private readonly List<VisualElement> _hovered = new();
        private readonly HashSet<VisualElement> _repaint = new();
        private readonly Dictionary<VisualElement, (Rect Old, Rect New)> _geometry = new();
        private VisualElement _pressed;
        private bool _layoutDirty = true;
        private bool _inLayout;

        internal BaseVisualElementPanel(string name)
        {
            _root = new VisualElement { name = name };
            _root.SetPanelAsRoot(this);
            focusController = new FocusController();
            if (!_stepAdded)
            {
                _stepAdded = true;
                PlayerLoopRunner.AddStep(PlayerLoopPhase.LateUpdate, () =>
                {
                    UpdateAll();
                    return true;
                });
            }
            Panels.Add(this);
        }

        public VisualElement visualTree => _root;
        public FocusController focusController { get; }

        internal static void UpdateAll()
        {
            Scheduler.UpdateAll();
            foreach (BaseVisualElementPanel panel in Panels.ToArray())
            {
                for (int pass = 0; pass < 4; pass++)
                {
                    panel.ValidateLayout();
                    if (!panel.DispatchGeometryChanges())
                        break;
                }
                panel.Repaint();
            }
        }

        internal void MarkDirtyRepaint(VisualElement element) => _repaint.Add(element);

        private void Repaint()
        {
            if (_repaint.Count == 0)
                return;
            VisualElement[] dirty = new VisualElement[_repaint.Count];
            _repaint.CopyTo(dirty);
            _repaint.Clear();
            foreach (VisualElement element in dirty)
                if (element.panel == this)
                    element.Repaint();
        }

        internal void MarkLayoutDirty() => _layoutDirty = true;

        internal void ValidateLayout()
        {
            // The root is always sized to Screen.width by Screen.height in pixels, with none of
            // the scaling that Unity's runtime panels apply through PanelSettings.
            float width = Screen.width, height = Screen.height;
            Rect size = _root.RawLayout;
            if (size.width != width || size.height != height)
                _layoutDirty = true;
            if (!_layoutDirty || _inLayout)
                return;
            _inLayout = true;
            try
            {
                _layoutDirty = false;
                foreach ((VisualElement element, Rect old, Rect now) in LayoutPass.Run(_root, width, height))
                {
                    _geometry[element] = (_geometry.TryGetValue(element, out (Rect Old, Rect New) pending) ? pending.Old : old, now);
                    if (element.generateVisualContent != null)
                        _repaint.Add(element);
                }
            }
            finally
            {
                _inLayout = false;
            }
        }

        private bool DispatchGeometryChanges()
        {
            if (_geometry.Count == 0)
                return false;
            List<KeyValuePair<VisualElement, (Rect Old, Rect New)>> changes = new(_geometry);
            _geometry.Clear();
            foreach (KeyValuePair<VisualElement, (Rect Old, Rect New)> change in changes)
            {
                VisualElement element = change.Key;
                if (element.panel != this || change.Value.Old == change.Value.New)
                    continue;
                using GeometryChangedEvent evt = GeometryChangedEvent.GetPooled(change.Value.Old, change.Value.New);
                evt.target = element;
                element.DispatchEvent(evt);
            }
            return true;
        }

        public VisualElement Pick(Vector2 point)
        {
            ValidateLayout();
            return Pick(_root, point);
        }

        private static VisualElement Pick(VisualElement e, Vector2 point)
        {
            IResolvedStyle style = e.resolvedStyle;
            if (style.display == DisplayStyle.None)
                return null;
            Rect bound = e.RawWorldBound;
            bool inside = bound.Contains(point);
            if (!inside && e.ClipsChildren)
                return null;
            List<VisualElement> children = e.ChildList;
            for (int i = children.Count - 1; i >= 0; i--)
            {
                VisualElement hit = Pick(children[i], point);
                if (hit != null)
                    return hit;
            }
            return inside && e.pickingMode == PickingMode.Position && style.visibility == Visibility.Visible ? e : null;
        }

        internal void DispatchPointerEvent(EventBase evt)
        {
            Vector2 position = evt is IPointerEvent p ? (Vector2)p.position : ((IMouseEvent)evt).mousePosition;
            int pointerId = evt is IPointerEvent pe ? pe.pointerId : PointerId.mousePointerId;
            VisualElement target = PointerCaptureHelper.GetCapturingElement(pointerId) as VisualElement;
            if (target == null || target.panel != this)
                target = Pick(position);
            if (evt is PointerMoveEvent || evt is PointerDownEvent || evt is PointerUpEvent)
                UpdateHover(target, position);
            if (target == null)
                return;
            evt.target = target;
            target.DispatchEvent(evt);
            if (evt is PointerDownEvent)
                _pressed = target;
            else if (evt is PointerUpEvent)
            {
                VisualElement pressed = _pressed;
                _pressed = null;
                if (pressed != null && (pressed == target || pressed.Contains(target)))
                {
                    using ClickEvent click = ClickEvent.At(position, ((IPointerEvent)evt).button);
                    click.target = pressed;
                    pressed.DispatchEvent(click);
                }
            }
        }

        private void UpdateHover(VisualElement target, Vector2 position)
        {
            List<VisualElement> chain = new();
            for (VisualElement e = target; e != null; e = e.hierarchy.parent)
                chain.Add(e);
            foreach (VisualElement left in _hovered.ToArray())
            {
                if (chain.Contains(left))
                    continue;
                _hovered.Remove(left);
                using PointerLeaveEvent leave = PointerLeaveEvent.At(position);
                leave.target = left;
                left.DispatchEvent(leave);
                using MouseLeaveEvent mouseLeave = MouseLeaveEvent.GetPooled(new Event { mousePosition = position });
                mouseLeave.target = left;
                left.DispatchEvent(mouseLeave);
            }
            for (int i = chain.Count - 1; i >= 0; i--)
            {
                VisualElement entered = chain[i];
                if (_hovered.Contains(entered))
                    continue;
                _hovered.Add(entered);
                using PointerEnterEvent enter = PointerEnterEvent.At(position);
                enter.target = entered;
                entered.DispatchEvent(enter);
                using MouseEnterEvent mouseEnter = MouseEnterEvent.GetPooled(new Event { mousePosition = position });
                mouseEnter.target = entered;
                entered.DispatchEvent(mouseEnter);
            }
        }

        internal void OnElementsLeaving(List<VisualElement> elements)
        {
            foreach (VisualElement e in elements)
            {
                focusController.Forget(e);
                _repaint.Remove(e);
                _geometry.Remove(e);
                _hovered.Remove(e);
                PointerCaptureHelper.ReleaseAll(e);
                if (_pressed == e)
                    _pressed = null;
            }
        }
    }
}
