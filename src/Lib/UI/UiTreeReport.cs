/*
 * Collects a flattened, JSON-ready snapshot of the on-screen UI Toolkit elements across all active
 * UIDocuments. Build orders the documents, then calls Walk once per distinct panel. Walk recurses
 * depth-first, carrying the clip rectangle, the hidden and transparent flags and the composited
 * background colour down to each child. It keeps elements that show text, images, buttons, fields,
 * spinners or named coloured markers, with boxes scaled to render pixels. Report and ReportJson
 * serialize the whole list, and PrivateGeometryJson emits only the boxes of credential elements.
 * With includeHidden, pruned elements are kept and annotated with state, enabled, picking and
 * layout diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Screens;
using IZ.Core.Json;
using UnityEngine;
using UnityEngine.UIElements;

namespace Lib.UI;

public static class UiTreeReport
{
    /// <summary>
    /// Keys with null or default values are still written, so every element carries the same key
    /// set, for example "text": null.
    /// </summary>
    private static readonly ZJsonSerializationOpts JsonOpts = new ZJsonSerializationOpts { IgnoreDefaults = false, IgnoreNull = false };

    /// <summary>
    /// One captured element; Box is already clipped by its ancestors and scaled to render pixels.
    /// The nullable fields stay null unless includeHidden was set, and ToJson then omits them.
    /// </summary>
    public sealed class Element
    {
        public string Type = "";
        public string Name = "";
        public string Classes = "";
        public string Doc = "";
        public string Text;
        public Rect Box;
        public string Color = "";
        public string Background = "";
        public string Border = "";
        public string Font = "";
        public float FontSize;
        public string Weight = "";
        public float Radius;
        public string Backdrop;
        public bool Image;
        public bool Private;
        public string State;
        public bool? Enabled;
        public string Picking;
        public Dictionary<string, object> Layout;

        public Dictionary<string, object> ToJson()
        {
            Dictionary<string, object> json = new() {
                ["type"] = Type, ["name"] = Name, ["classes"] = Classes, ["text"] = Text,
                ["x"] = Number(Mathf.Round(Box.x)), ["y"] = Number(Mathf.Round(Box.y)), ["w"] = Number(Mathf.Round(Box.width)), ["h"] = Number(Mathf.Round(Box.height)),
                ["fontSize"] = Number(FontSize), ["weight"] = Weight, ["font"] = Font, ["color"] = Color, ["bg"] = Background, ["border"] = Border,
                ["radius"] = Number(Radius), ["image"] = Image, ["doc"] = Doc, ["redacted"] = Private
            };
            if (Backdrop != null) json["backdrop"] = Backdrop;
            if (State != null) json["state"] = State;
            if (Enabled != null) json["enabled"] = Enabled;
            if (Picking != null) json["picking"] = Picking;
            if (Layout != null) json["layout"] = Layout;
            return json;
        }

        /// <summary>
        /// Outside diagnostic mode (State null) values pass through unchanged; with State set, NaN
        /// or infinity becomes 0.
        /// </summary>
        private float Number(float value) => State == null || (!float.IsNaN(value) && !float.IsInfinity(value)) ? value : 0f;
    }

    public const string CredentialFieldClass = "smoke-credential-field";

    /// <summary>
    /// Climbs from the element through its ancestors; the first node with the credential class or a
    /// password TextField decides the answer through MasksCredential. A welcomeLbl whose text
    /// differs from the default greeting is always treated as private.
    /// </summary>
    private static bool IsCredentialText(VisualElement element)
    {
        for (VisualElement node = element; node != null; node = node.parent)
        {
            if (node.ClassListContains(CredentialFieldClass) || (node is TextField passwordField && passwordField.isPasswordField))
                return Veldetro.Core.Sitemap.SmokeCaptureFrame.MasksCredential(node is TextField, (node as TextField)?.value);
            if (node.name == "welcomeLbl" && node is TextElement welcome && welcome.text != "Welcome, stranger...") return true;
        }
        return false;
    }

    public static Dictionary<string, object> Report(Vector2 render, IEnumerable<Element> elements)
        => new() {
            ["width"] = Mathf.RoundToInt(render.x),
            ["height"] = Mathf.RoundToInt(render.y),
            ["elements"] = elements.Select(e => e.ToJson()).ToList()
        };

    public static string ReportJson(Vector2 render, IEnumerable<Element> elements)
        => ZJson.SerializeObject(Report(render, elements), JsonOpts);

    /// <summary>
    /// Only elements flagged Private are listed, and their boxes are left unrounded, unlike ToJson;
    /// padding is a fixed 2.
    /// </summary>
    public static string PrivateGeometryJson(Vector2 render, IEnumerable<Element> elements, int id, int frame)
        => ZJson.SerializeObject(new Dictionary<string, object> {
            ["id"] = id,
            ["frame"] = frame,
            ["width"] = Mathf.RoundToInt(render.x),
            ["height"] = Mathf.RoundToInt(render.y),
            ["padding"] = 2,
            ["boxes"] = elements.Where(e => e.Private).Select(e => new Dictionary<string, object>
            {
                ["x"] = e.Box.x,
                ["y"] = e.Box.y,
                ["w"] = e.Box.width,
                ["h"] = e.Box.height
            }).ToList()
        }, JsonOpts);

    /// <summary>
    /// max caps the total element count across all panels; onlyDoc filters by document name without
    /// stopping the recursion.
    /// </summary>
    public static List<Element> Build(Vector2 render, int max, string onlyDoc = null, bool includeHidden = false) {
        List<Element> seen = [];
        // Documents sort by their PanelSettings sortingOrder (0 when none), then by their own
        // sortingOrder.
        List<UIDocument> docs = UnityEngine.Object.FindObjectsByType<UIDocument>().Where(d => d.isActiveAndEnabled && d.rootVisualElement?.panel != null).OrderBy(d => d.panelSettings != null ? d.panelSettings.sortingOrder : 0).ThenBy(d => d.sortingOrder).ToList();
        Dictionary<VisualElement, string> roots = [];
        // Walk switches its doc label when it reaches one of these roots; elements above any root
        // get the label "".
        foreach (UIDocument doc in docs) roots[doc.rootVisualElement] = doc.name;
        Dictionary<VisualElement, Lib.Behaviours.TuneUiBehaviour> bindings = [];
        // Bindings are gathered only for diagnostic mode, where LayoutFacts reads them.
        if (includeHidden) foreach (UIDocument doc in docs) { Lib.Behaviours.TuneUiBehaviour binding = doc.GetComponent<Lib.Behaviours.TuneUiBehaviour>(); if (binding != null) bindings[doc.rootVisualElement] = binding; }

        // Several documents can share one panel, so each panel's visualTree is walked once and
        // holds all of their roots.
        foreach (IPanel panel in docs.Select(d => d.rootVisualElement.panel).Distinct()) {
            VisualElement root = panel.visualTree;
            // Zero-sized panels are skipped, which also keeps the scale division from dividing by
            // zero.
            if (root.layout.width <= 0 || root.layout.height <= 0) continue;
            // Maps panel units to render pixels, for example a 540x960 panel rendered at 1080x1920
            // gives scale (2, 2).
            Vector2 scale = new(render.x / root.layout.width, render.y / root.layout.height);
            Walk(root, new Rect(0, 0, root.layout.width, root.layout.height), scale, "", roots, bindings, onlyDoc, seen, max, includeHidden, false, false, Color.clear);
        }
        return seen;
    }

    /// <summary>
    /// Porter-Duff "over" compositing. Red at alpha 0.5 over opaque white gives alpha 1 and colour
    /// (1, 0.5, 0.5).
    /// </summary>
    private static Color Over(Color top, Color under) {
        float alpha = top.a + under.a * (1f - top.a);
        if (alpha <= 0) return Color.clear;
        Color result = (top * top.a + under * under.a * (1f - top.a)) / alpha;
        result.a = alpha;
        return result;
    }

    /// <summary>
    /// Returns the scaled world bound, screen size, safe area and scale. For elements named
    /// question or progress, it also lists up to 16 nodes from the element upward with their style
    /// and binding diagnostics.
    /// </summary>
    private static Dictionary<string, object> LayoutFacts(VisualElement element, Vector2 scale, Dictionary<VisualElement, string> roots, Dictionary<VisualElement, Lib.Behaviours.TuneUiBehaviour> bindings)
    {
        float I(float value) => float.IsNaN(value) || float.IsInfinity(value) ? 0f : value;
        float[] B(Rect r) => new[] { I(r.x * scale.x), I(r.y * scale.y), I(r.width * scale.x), I(r.height * scale.y) };
        List<Dictionary<string, object>> ancestors = [];
        if (element.name == "question" || element.name == "progress")
        {
            ScreenManager screenManager = bindings.Values.OfType<ScreenManager>().FirstOrDefault();
            for (VisualElement node = element; node != null && node.panel != null && ancestors.Count < 16; node = node.parent)
            {
                IResolvedStyle style = node.resolvedStyle;
                bindings.TryGetValue(node, out Lib.Behaviours.TuneUiBehaviour binding);
                // Role precedence is document root, then the element itself, then ScrollView, then
                // the panel tree, then any other ancestor.
                ancestors.Add(new() {
                    ["role"] = roots.ContainsKey(node) ? "document" : node == element ? "self" : node is ScrollView ? "scroll" : node == node.panel.visualTree ? "panel" : "ancestor", ["raw"] = B(node.worldBound),
                    ["margin"] = new[] { I(style.marginLeft), I(style.marginTop), I(style.marginRight), I(style.marginBottom) },
                    ["padding"] = new[] { I(style.paddingLeft), I(style.paddingTop), I(style.paddingRight), I(style.paddingBottom) },
                    ["grow"] = I(style.flexGrow), ["shrink"] = I(style.flexShrink), ["height"] = I(style.height),
                    ["display"] = style.display == DisplayStyle.None ? "none" : "flex",
                    ["bound"] = binding != null ? binding.DiagnosticBoundRootEqualsCurrent : null, ["logicalHidden"] = binding != null ? binding.IsHidden : null,
                    ["selectedOnboarding"] = screenManager != null && screenManager.Onboarding != null ? screenManager.CurrentScreen == screenManager.Onboarding : null,
                    ["started"] = binding != null ? binding.DiagnosticStarted : null, ["enabled"] = binding != null ? binding.isActiveAndEnabled : null, ["inflation"] = binding?.DiagnosticInflation.State.ToString(), ["exceptionType"] = binding?.DiagnosticInflation.ExceptionType,
                    ["rootReplaced"] = binding != null ? binding.DiagnosticRootReplaced : null, ["rebindAttempts"] = binding != null ? Math.Max(0, binding.DiagnosticInflation.Attempts - 1) : null,
                });
            }
        }
        // The safe area and screen size are in screen pixels and are not multiplied by scale.
        Rect safe = Screen.safeArea;
        return new() {
            ["raw"] = B(element.worldBound),
            ["ancestors"] = ancestors,
            ["screen"] = new[] { Screen.width, Screen.height }, ["safe"] = new[] { I(safe.x), I(safe.y), I(safe.width), I(safe.height) }, ["scale"] = new[] { I(scale.x), I(scale.y) }
        };
    }

    private static void Walk(VisualElement e, Rect clip, Vector2 scale, string doc, Dictionary<VisualElement, string> roots, Dictionary<VisualElement, Lib.Behaviours.TuneUiBehaviour> bindings, string onlyDoc, List<Element> seen, int max, bool includeHidden, bool hidden, bool transparent, Color under) {
        // Stops adding once max is reached, and skips elements detached from a panel.
        if (seen.Count >= max || e.panel == null) return;
        if (roots.TryGetValue(e, out string root)) doc = root;
        IResolvedStyle st = e.resolvedStyle;
        // Both flags are passed to the children, so hiding or zero opacity on any ancestor marks
        // the whole subtree.
        hidden = hidden || st.display == DisplayStyle.None || st.visibility == Visibility.Hidden;
        transparent = transparent || st.opacity <= 0f;
        if (!includeHidden && (hidden || transparent)) return;
        // Accumulates the backgrounds from the root down, including this element's own, and is
        // reported as Backdrop for text.
        under = Over(st.backgroundColor, under);
        Rect world = e.worldBound;
        // The element's own visible box uses the parent's clip; the narrowing below only affects
        // the children.
        Rect visibleWorld = Intersect(world, clip);
        // A ScrollView clips its children to its content viewport, and overflow hidden clips them
        // to the element's own bound.
        Rect? containingClip = e is ScrollView scroll ? scroll.contentViewport.worldBound : e.style.overflow.value == Overflow.Hidden ? world : null;
        if (containingClip != null)
        {
            clip = Intersect(containingClip.Value, clip);
            // A fully clipped subtree is pruned unless hidden elements are wanted.
            if (!includeHidden && (clip.width <= 0f || clip.height <= 0f)) return;
        }
        bool credential = IsCredentialText(e);
        // Credential text is never captured.
        string text = !credential && e is TextElement t && !string.IsNullOrWhiteSpace(t.text) ? t.text.Trim() : null;
        bool image = e is Image || st.backgroundImage.texture != null || st.backgroundImage.sprite != null || st.backgroundImage.vectorImage != null || st.backgroundImage.renderTexture != null;
        bool spinner = e.ClassListContains("spinner");
        // Any named element with a visible background counts, so coloured state indicators are
        // reported.
        bool stateMarker = !string.IsNullOrEmpty(e.name) && st.backgroundColor.a > 0;
        // Credential boxes need any positive area, so small fields are still masked; others need
        // more than half a unit on each side.
        bool geometry = (credential ? visibleWorld.width > 0 && visibleWorld.height > 0 : visibleWorld.width > 0.5f && visibleWorld.height > 0.5f);
        if ((credential || text != null || image || spinner || stateMarker || e is Button || e is TextField || (includeHidden && !string.IsNullOrEmpty(e.name))) && (includeHidden || geometry))
        {
            // The onlyDoc filter only skips recording; children below are still visited.
            if (onlyDoc == null || doc == onlyDoc) {
                FontDefinition font = st.unityFontDefinition;
                seen.Add(new Element {
                    Type = spinner ? "Spinner" : e.GetType().Name, Name = e.name ?? "",
                    Classes = string.Join(" ", e.GetClasses().Take(4)), Doc = doc,
                    Text = text != null && text.Length > 120 ? text.Substring(0, 120) : text,
                    Box = new Rect(visibleWorld.x * scale.x, visibleWorld.y * scale.y, visibleWorld.width * scale.x, visibleWorld.height * scale.y),
                    FontSize = Mathf.Round(st.fontSize * scale.y * 10f) / 10f, Weight = st.unityFontStyleAndWeight.ToString(),
                    Font = font.fontAsset != null ? font.fontAsset.name : font.font != null ? font.font.name : "",
                    Color = "#" + ColorUtility.ToHtmlStringRGBA(st.color),
                    Background = st.backgroundColor.a > 0 ? "#" + ColorUtility.ToHtmlStringRGBA(st.backgroundColor) : "",
                    Border = st.borderTopWidth > 0 && st.borderTopColor.a > 0 ? "#" + ColorUtility.ToHtmlStringRGBA(st.borderTopColor) : "",
                    Backdrop = text != null && under.a > 0 ? "#" + ColorUtility.ToHtmlStringRGBA(under) : null, Radius = Mathf.Round(st.borderTopLeftRadius * scale.x), Image = image,
                    Private = credential,
                    State = includeHidden ? Veldetro.Core.Sitemap.RemoteControlLink.TreeState(hidden, transparent, !geometry || clip.width <= 0 || clip.height <= 0 || visibleWorld.width < world.width || visibleWorld.height < world.height) : null,
                    Enabled = includeHidden ? e.enabledInHierarchy : null,
                    Picking = includeHidden ? e.pickingMode.ToString() : null,
                    Layout = includeHidden ? LayoutFacts(e, scale, roots, bindings) : null
                }); }
        }
        // Visits the hierarchy children, passing the narrowed clip and the inherited flags.
        foreach (VisualElement child in e.hierarchy.Children()) Walk(child, clip, scale, doc, roots, bindings, onlyDoc, seen, max, includeHidden, hidden, transparent, under);
    }

    private static Rect Intersect(Rect a, Rect b) {
        float x = Mathf.Max(a.xMin, b.xMin), y = Mathf.Max(a.yMin, b.yMin);
        // Non-overlapping rects clamp to zero size, for example (0,0,10,10) and (5,5,10,10) give
        // (5,5,5,5).
        return new Rect(x, y, Mathf.Max(0f, Mathf.Min(a.xMax, b.xMax) - x), Mathf.Max(0f, Mathf.Min(a.yMax, b.yMax) - y));
    }
}
