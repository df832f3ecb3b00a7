using IZ.Core.Contexts;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UIElements;

namespace Lib.UI
{
    public static class VisualElements
    {
        public const string ClassLowRez = "dpi-low";
        public const string ClassMedRez = "dpi-med";
        public const string ClassHighRez = "dpi-high";
        public const string ClassXHighRez = "dpi-xhigh";
        public const string ClassXxHighRez = "dpi-xxhigh";
        public const string ClassMobile = "mobile";
        public const string ClassDesktop = "desktop";
        public const string ClassWeb = "web";
        public const float UnityReferenceDpi = 96f;

        /// <summary>
        /// Convert pixels to Unity VisualElement points (96 = 1 point). This is useful for settings that need point, like registry ones.
        /// </summary>
        public static float PixelsToPoints(float px, bool round = true)
        {
            // Screen.dpi reports 0 when the platform cannot tell, so the reference DPI is used and
            // the scale becomes 1.
            float effDpi = Screen.dpi;      // can be 0
            if (effDpi == 0) effDpi = UnityReferenceDpi; // 96f
            // Example: 192 px on a 192 dpi screen gives 192 * (96 / 192) = 96 points.
            var ret = px * (UnityReferenceDpi / effDpi);
            if (round)
                return Mathf.Round(ret); // optional: crisp lines
            return ret;
        }

        /// <summary>
        /// Set active class, and remove all other ones. Thansk you Unity UI for being
        /// so stupid you can't set multiple classes by default since multiple classes get mixed and mashed together
        /// so you can get "bg-orage-500" and "bg-green-500" together and you don't know
        /// which is supposed to be resolved. 
        /// </summary>
        /// <remarks>
        /// <paramref name="activeClass"/> should be last in <paramref name="otherClasses"/>.
        /// Remove all members from <paramref name="otherClasses"/>
        /// </remarks>
        /// <param name="e">the visual element</param>
        /// <param name="activeClass">this class will be added</param>
        /// <param name="otherClasses">remove all other ones explicitly. do not rely on the engine</param>
        public static void SetActiveClass(this VisualElement e, string activeClass, params string[] otherClasses)
        {
            e.SetActiveClass(true, activeClass, null, otherClasses);
        }

        /// <summary>
        /// Set active class, and remove all other ones. Thansk you Unity UI for being
        /// so stupid you can't set multiple classes by default since multiple classes get mixed and mashed together
        /// so you can get "bg-orage-500" and "bg-green-500" together and you don't know
        /// which is supposed to be resolved. 
        /// </summary>
        /// <remarks>
        /// <paramref name="activeClass"/> should be last in <paramref name="otherClasses"/>
        /// Remove all members from <paramref name="otherClasses"/>
        /// </remarks>
        /// <param name="e">the visual element</param>
        /// <param name="activeClass">this class will be added</param>
        /// <param name="otherClasses">remove all other ones explicitly. do not rely on the engine</param>
        public static void SetActiveClass(this VisualElement e, bool active, string activeClass, string inactiveClass = null, params string[] otherClasses)
        {
            if (active)
            {
                if (activeClass != null)
                    e.AddToClassList(activeClass);
                if (inactiveClass != null)
                    e.RemoveFromClassList(inactiveClass);
            }
            else
            {
                if (inactiveClass != null)
                    e.AddToClassList(inactiveClass);
                if (activeClass != null)
                    e.RemoveFromClassList(activeClass);
            }
            // The active and inactive classes are filtered out, so listing them in otherClasses
            // does not undo the add above.
            foreach (var c in otherClasses.Where(o => o != activeClass && o != inactiveClass).ToList())
                e.RemoveFromClassList(c);
        }

        /// <summary>
        /// Remove all direct children from a <see cref="VisualElement"/>
        /// </summary>
        /// <param name="e">the container visual element to remove all direct children from</param>
        public static void RemoveAllChildren(this VisualElement e)
        {
            // The children are copied first, because removing them while iterating the live
            // collection would change it mid-loop.
            foreach (var c in e.Children().ToList())
                c.RemoveFromHierarchy();
        }

        /// <summary>
        /// See if the element is display hidden
        /// </summary>
        /// <param name="e">the visual element</param>
        public static bool IsDisplayHidden(this VisualElement e)
        {
            return e.style.display == DisplayStyle.None;
        }
        /// <summary>
        /// Only safe on demand: don't call every frame
        /// </summary>
        public static bool IsOnScreenAndEnabled(this VisualElement e)
        {
            // Walks up through all ancestors and reads resolved styles on each one, which is why
            // the cost grows with depth.
            if (e.panel == null || !e.enabledInHierarchy) return false;
            var n = e;
            while (n != null)
            {
                if (n.resolvedStyle.display == DisplayStyle.None || n.resolvedStyle.visibility == Visibility.Hidden)
                    return false;
                n = n.hierarchy.parent;
            }
            return true;
        }

        /// <summary>
        /// Set the visible/not visible flag 
        /// </summary>
        public static void SetDisplayHidden(this VisualElement e, bool hidden)
        {
            e.style.display = hidden ? DisplayStyle.None : DisplayStyle.Flex;
        }

        /// <summary>
        /// Set the visible/not visible flag 
        /// </summary>
        public static void SetDisplayVisible(this VisualElement e, bool visible)
        {
            e.style.display = visible ? DisplayStyle.Flex : DisplayStyle.None;
        }


        /// <summary>
        /// The callback receives true when the element has a non-zero size. With delayed set,
        /// several changes within one tick collapse into a single scheduled call.
        /// </summary>
        public static void AutoResize(this VisualElement e, System.Action<bool> callback, bool delayed = true)
        {
            var size = new Vector2(e.resolvedStyle.width, e.resolvedStyle.height);
            var cb = false;
            var attached = e.panel != null;

            IVisualElementScheduledItem scheduled = null;

            void fire(bool at)
            {
                if (!attached || e.panel == null) return; // guard
                if (!delayed) { callback(at); return; }
                // cb marks a scheduled call that is already pending, so later changes reuse it and
                // do not queue another.
                if (cb) return;

                cb = true;
                scheduled = e.schedule.Execute(() =>
                {
                    cb = false;
                    scheduled = null;
                    if (!attached || e.panel == null) return; // final guard
                    callback(at);
                });
            }

            e.RegisterCallback<AttachToPanelEvent>(_ => { attached = true; fire(attached); });
            e.RegisterCallback<DetachFromPanelEvent>(_ =>
            {
                attached = false;
                cb = false;
                // Pausing stops the pending call. Clearing cb lets a reattach schedule a new one.
                scheduled?.Pause();                 // tick will no-op due to guard
                scheduled = null;
            });
            e.RegisterCallback<GeometryChangedEvent>(evt =>
            {
                if (!attached || e.panel == null) return;
                // NaN sizes appear before the first layout pass; skipping them keeps the first
                // real size registering as a change.
                if (double.IsNaN(e.resolvedStyle.width) || double.IsNaN(e.resolvedStyle.height)) return;

                var nowSize = new Vector2(e.resolvedStyle.width, e.resolvedStyle.height);
                var at = nowSize.magnitude > 0f;
                if (nowSize.magnitude > 0f &&
                    (
                     float.IsNaN(size.x) || float.IsNaN(size.y) ||
                     Math.Abs(size.x - nowSize.x) > float.Epsilon ||
                     Math.Abs(size.y - nowSize.y) > float.Epsilon))
                    fire(at);
                size = nowSize;
            });

            if (attached && size.magnitude > 0f) fire(true);
        }


        public static string SetDpiClass(this VisualElement e, float? dpi = -1, bool recurse = true)
        {
            // Passing null skips this fallback, because null <= 0 is false for a nullable float,
            // and the switch below then sends it to the xx-high class.
            if (dpi <= 0) dpi = Screen.dpi <= 0 ? VisualElements.UnityReferenceDpi : Screen.dpi;

            // Each band includes its upper edge. For example, 96 dpi is low, 200 is med, and 401
            // is xx-high.
            var sizeClass = dpi switch
            {
                <= 100f => VisualElements.ClassLowRez,
                <= 200f => VisualElements.ClassMedRez,
                <= 300f => VisualElements.ClassHighRez,
                <= 400f => VisualElements.ClassXHighRez,
                _ => VisualElements.ClassXxHighRez,
            };

            // An element that already has the class returns early, so its children are not visited
            // and the mobile/desktop class is not added again.
            if (e.ClassListContains(sizeClass))
                return sizeClass;

            e.RemoveFromClassList(VisualElements.ClassLowRez);
            e.RemoveFromClassList(VisualElements.ClassMedRez);
            e.RemoveFromClassList(VisualElements.ClassHighRez);
            e.RemoveFromClassList(VisualElements.ClassXHighRez);
            e.RemoveFromClassList(VisualElements.ClassXxHighRez);
            e.AddToClassList(sizeClass);
            // The opposite mobile/desktop class is never removed here.
            e.AddToClassList(GlobalStyles.IsMobile ? ClassMobile : ClassDesktop);

            if (recurse == true)
                foreach (var child in e.Children())
                    SetDpiClass(child, dpi: dpi, true);

            return sizeClass;
        }

        public static void AddClassToAll(VisualElement first, VisualElement second, string className)
        {
            first?.AddToClassList(className);
            second?.AddToClassList(className);
        }

        public static T TuneQuery<T>(this VisualElement e, IZContext context, string name, string className) where T : VisualElement
        {
            var r = e.Q<T>(name, className);
            if (r == null)
                context.Log.Error("[Q] {controller} could not find {type} via {name} and {className}", e.GetType(), typeof(T), name, className);
            return r;
        }
    }
}
