// Stands in for Unity UI Toolkit's style sheets: StyleSheet parsed from .uss text (type, #name, .class, descendant and child selectors, :disabled/:enabled, variables) and VisualElement.styleSheets, whose matching rules give the values an element's inline style leaves unset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine.UIElements
{
    public class StyleSheet : ScriptableObject
    {
        internal sealed class Compound
        {
            public string Type;
            public string Name;
            public readonly List<string> Classes = new();
            public readonly List<string> Pseudo = new();
            public bool ChildOfPrevious;
        }

        internal sealed class Rule
        {
            public Compound[] Parts;
            public InlineStyle Values;
            public int Specificity;
            public int Order;
        }

        private static readonly Regex Comment = new Regex(@"/\*.*?\*/", RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex Variable = new Regex(@"var\(\s*(--[\w-]+)\s*(?:,\s*([^()]*))?\)", RegexOptions.Compiled);
        private static readonly Regex Token = new Regex(@"([.#:]?)([\w-]+|\*)", RegexOptions.Compiled);

        internal List<Rule> Rules { get; } = new();
        internal string SourcePath { get; private set; }

        public static StyleSheet FromFile(string path)
        {
            string full = Path.GetFullPath(path);
            return FromText(File.ReadAllText(full), full);
        }

        public static StyleSheet FromText(string uss, string sourcePath = null)
        {
            StyleSheet sheet = CreateInstance<StyleSheet>();
            sheet.SourcePath = sourcePath;
            sheet.name = sourcePath == null ? string.Empty : Path.GetFileNameWithoutExtension(sourcePath);
            sheet.Parse(uss ?? string.Empty);
            return sheet;
        }

        private void Parse(string text)
        {
            text = Comment.Replace(text, string.Empty);
            List<(string Selectors, string Body)> blocks = new();
            int at = 0;
            while (at < text.Length)
            {
                int open = text.IndexOf('{', at);
                if (open < 0)
                    break;
                int close = text.IndexOf('}', open);
                if (close < 0)
                    break;
                blocks.Add((text.Substring(at, open - at).Trim(), text.Substring(open + 1, close - open - 1)));
                at = close + 1;
            }
            // Custom properties are collected from every block of this sheet, whatever its
            // selector, and substituted once at parse time, with a later declaration of the same
            // name replacing an earlier one; in Unity they are inherited down the element tree and
            // resolved for each element.
            Dictionary<string, string> variables = new();
            foreach ((string _, string body) in blocks)
                foreach (string declaration in body.Split(';'))
                {
                    int colon = declaration.IndexOf(':');
                    if (colon > 0 && declaration.TrimStart().StartsWith("--", StringComparison.Ordinal))
                        variables[declaration.Substring(0, colon).Trim()] = declaration.Substring(colon + 1).Trim();
                }
            int order = 0;
            foreach ((string selectors, string body) in blocks)
            {
                string resolved = body;
                for (int pass = 0; pass < 4 && resolved.Contains("var("); pass++)
                    resolved = Variable.Replace(resolved, m => variables.TryGetValue(m.Groups[1].Value, out string v) ? v : m.Groups[2].Value);
                InlineStyle values = new InlineStyle(null);
                StyleText.ApplyDeclarations(values, resolved, SourcePath);
                foreach (string selector in selectors.Split(','))
                {
                    Compound[] parts = ParseSelector(selector.Trim());
                    if (parts == null)
                        continue;
                    int ids = parts.Count(p => p.Name != null);
                    int classes = parts.Sum(p => p.Classes.Count + p.Pseudo.Count);
                    int types = parts.Count(p => p.Type != null && p.Type != "*");
                    Rules.Add(new Rule { Parts = parts, Values = values, Specificity = ids * 10000 + classes * 100 + types, Order = order++ });
                }
            }
        }

        private static Compound[] ParseSelector(string selector)
        {
            if (selector.Length == 0)
                return null;
            List<Compound> parts = new();
            bool child = false;
            foreach (string piece in selector.Replace(">", " > ").Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                if (piece == ">")
                {
                    child = true;
                    continue;
                }
                Compound compound = new Compound { ChildOfPrevious = child && parts.Count > 0 };
                child = false;
                foreach (Match m in Token.Matches(piece))
                {
                    string value = m.Groups[2].Value;
                    switch (m.Groups[1].Value)
                    {
                        case ".": compound.Classes.Add(value); break;
                        case "#": compound.Name = value; break;
                        case ":": compound.Pseudo.Add(value); break;
                        default: compound.Type = value; break;
                    }
                }
                // Any pseudo-class other than :disabled or :enabled, such as :hover, :focus or
                // :checked, makes this return null, so the whole selector is dropped and its rule
                // never applies; Unity's style sheets do match those states.
                if (compound.Pseudo.Any(p => p != "disabled" && p != "enabled"))
                    return null;
                parts.Add(compound);
            }
            return parts.Count == 0 ? null : parts.ToArray();
        }

        internal static bool Matches(Compound[] parts, int index, VisualElement e)
        {
            if (e == null || !Matches(parts[index], e))
                return false;
            if (index == 0)
                return true;
            if (parts[index].ChildOfPrevious)
                return Matches(parts, index - 1, e.hierarchy.parent);
            for (VisualElement ancestor = e.hierarchy.parent; ancestor != null; ancestor = ancestor.hierarchy.parent)
                if (Matches(parts, index - 1, ancestor))
                    return true;
            return false;
        }

        private static bool Matches(Compound c, VisualElement e)
        {
            if (c.Type != null && c.Type != "*" && c.Type != e.GetType().Name)
                return false;
            if (c.Name != null && c.Name != e.name)
                return false;
            foreach (string cls in c.Classes)
                if (!e.ClassListContains(cls))
                    return false;
            foreach (string pseudo in c.Pseudo)
                if ((pseudo == "disabled") == e.enabledInHierarchy)
                    return false;
            return true;
        }
    }

    public struct VisualElementStyleSheetSet
    {
        private readonly VisualElement _owner;

        internal VisualElementStyleSheetSet(VisualElement owner)
        {
            _owner = owner;
        }

        public int count => _owner.SheetList?.Count ?? 0;
        public StyleSheet this[int index] => _owner.SheetList[index];

        public void Add(StyleSheet styleSheet)
        {
            if (styleSheet == null)
                throw new ArgumentNullException(nameof(styleSheet));
            List<StyleSheet> sheets = _owner.SheetList ??= new List<StyleSheet>();
            if (sheets.Contains(styleSheet))
                return;
            sheets.Add(styleSheet);
            VisualElement.SheetsInUse++;
            _owner.StylesChanged();
        }

        public bool Remove(StyleSheet styleSheet)
        {
            bool removed = _owner.SheetList?.Remove(styleSheet) ?? false;
            if (removed)
            {
                VisualElement.SheetsInUse--;
                _owner.StylesChanged();
            }
            return removed;
        }

        public void Clear()
        {
            VisualElement.SheetsInUse -= count;
            _owner.SheetList?.Clear();
            _owner.StylesChanged();
        }

        public bool Contains(StyleSheet styleSheet) => _owner.SheetList?.Contains(styleSheet) ?? false;
    }
}
