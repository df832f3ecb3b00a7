// Stands in for Unity UI Toolkit's VisualTreeAsset: a parsed .uxml file (elements by tag, namespaced or not, their attributes, inline style, nested Template/Instance templates) that Instantiate and CloneTree build into elements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
    public class VisualTreeAsset : ScriptableObject
    {
        private static readonly Dictionary<string, Type> TypesByTag = new();

        private XElement _document;
        private string _sourcePath;
        private readonly Dictionary<string, VisualTreeAsset> _templates = new();
        private readonly Dictionary<string, StyleSheet> _styles = new();

        public static VisualTreeAsset FromFile(string path)
        {
            string full = Path.GetFullPath(path);
            VisualTreeAsset asset = FromText(File.ReadAllText(full), full);
            return asset;
        }

        public static VisualTreeAsset FromText(string uxml, string sourcePath = null)
        {
            VisualTreeAsset asset = CreateInstance<VisualTreeAsset>();
            asset._document = XDocument.Parse(uxml).Root;
            asset._sourcePath = sourcePath;
            asset.name = sourcePath == null ? string.Empty : Path.GetFileNameWithoutExtension(sourcePath);
            return asset;
        }

        public TemplateContainer Instantiate()
        {
            TemplateContainer container = new TemplateContainer(name);
            Build(container, container);
            return container;
        }

        public void CloneTree(VisualElement target)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            Build(target, target as TemplateContainer);
        }

        private void Build(VisualElement target, TemplateContainer container)
        {
            if (_document == null)
                return;
            VisualElement contentContainer = null;
            foreach (XElement child in _document.Elements())
            {
                AddStyle(target, child);
                VisualElement element = Create(child, ref contentContainer);
                if (element != null)
                    target.Add(element);
            }
            if (contentContainer != null)
                container?.SetContentContainer(contentContainer);
        }

        private VisualElement Create(XElement x, ref VisualElement contentContainer)
        {
            string tag = x.Name.LocalName;
            if (tag == "Template" || tag == "Style" || tag == "AttributeOverrides")
                return null;
            VisualElement element;
            if (tag == "Instance" || (tag == "TemplateContainer" && x.Attribute("template") != null))
            {
                string templateName = (string)x.Attribute("template");
                VisualTreeAsset template = Template(templateName);
                if (template == null)
                    Debug.LogError($"UXML {_sourcePath}: template '{templateName}' not found; an empty container stands in");
                TemplateContainer instance = template == null ? new TemplateContainer(templateName) : template.Instantiate();
                foreach (XElement over in x.Elements().Where(c => c.Name.LocalName == "AttributeOverrides"))
                {
                    string target = (string)over.Attribute("element-name");
                    foreach (VisualElement named in instance.Query<VisualElement>(target).ToList())
                        ApplyAttributes(named, over.Attributes().Where(a => a.Name.LocalName != "element-name"));
                }
                element = instance;
            }
            else
            {
                Type type = Resolve(x.Name);
                if (type == null)
                    Debug.LogError($"UXML {_sourcePath}: element <{x.Name.LocalName}> has no type; a plain VisualElement stands in");
                element = type == null ? new VisualElement() : (VisualElement)Activator.CreateInstance(type);
            }
            ApplyAttributes(element, x.Attributes());
            if (x.Attribute("content-container") != null)
                contentContainer = element;
            foreach (XElement child in x.Elements())
            {
                AddStyle(element, child);
                VisualElement created = Create(child, ref contentContainer);
                if (created != null)
                    element.Add(created);
            }
            return element;
        }

        private void AddStyle(VisualElement element, XElement x)
        {
            if (x.Name.LocalName != "Style")
                return;
            string src = (string)x.Attribute("src") ?? (string)x.Attribute("path");
            string file = src == null ? null : Locate(src);
            if (file == null)
                return;
            if (!_styles.TryGetValue(file, out StyleSheet sheet))
                _styles[file] = sheet = StyleSheet.FromFile(file);
            element.styleSheets.Add(sheet);
        }

        private VisualTreeAsset Template(string templateName)
        {
            if (templateName == null)
                return null;
            if (_templates.TryGetValue(templateName, out VisualTreeAsset cached))
                return cached;
            XElement declaration = _document.Elements().FirstOrDefault(e => e.Name.LocalName == "Template" && (string)e.Attribute("name") == templateName);
            string src = (string)declaration?.Attribute("src") ?? (string)declaration?.Attribute("path");
            string file = src == null ? null : Locate(src);
            VisualTreeAsset template = file == null ? null : FromFile(file);
            if (template != null)
                template.name = templateName;
            _templates[templateName] = template;
            return template;
        }

        /// <summary>
        /// Unity resolves src and path through its asset database at import, but this stub searches
        /// the disk: first the path itself if rooted, then under the .uxml's folder and each
        /// parent, then by file name alone anywhere beneath that folder or its two parents, where
        /// the first file found wins.
        /// </summary>
        private string Locate(string src)
        {
            string path = src;
            if (path.StartsWith("project://database/", StringComparison.Ordinal))
                path = path.Substring("project://database/".Length);
            int cut = path.IndexOfAny(new[] { '?', '#' });
            if (cut >= 0)
                path = path.Substring(0, cut);
            path = Uri.UnescapeDataString(path).Replace('/', Path.DirectorySeparatorChar);
            if (Path.IsPathRooted(path) && File.Exists(path))
                return path;
            string trimmed = path.TrimStart(Path.DirectorySeparatorChar);
            for (string dir = _sourcePath == null ? Directory.GetCurrentDirectory() : Path.GetDirectoryName(_sourcePath); dir != null; dir = Path.GetDirectoryName(dir))
            {
                string candidate = Path.Combine(dir, trimmed);
                if (File.Exists(candidate))
                    return candidate;
            }
            if (_sourcePath == null)
                return null;
            string fileName = Path.GetFileName(trimmed);
            string start = Path.GetDirectoryName(_sourcePath);
            for (int up = 0; start != null && up < 3; up++, start = Path.GetDirectoryName(start))
            {
                string found = Directory.EnumerateFiles(start, fileName, SearchOption.AllDirectories).FirstOrDefault();
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Unity builds elements from registered UXML factories or UxmlElement types, but this stub
        /// finds them by reflection over every loaded assembly. It tries namespace plus tag, then
        /// the bare tag, then the UnityEngine.UIElements name, and finally any concrete element
        /// type with that simple name. A miss is cached as null too.
        /// </summary>
        private static Type Resolve(XName tag)
        {
            string ns = tag.NamespaceName;
            string key = ns + "|" + tag.LocalName;
            lock (TypesByTag)
            {
                if (TypesByTag.TryGetValue(key, out Type cached))
                    return cached;
                string local = tag.LocalName;
                List<string> names = new();
                if (!string.IsNullOrEmpty(ns) && !ns.Contains(':') && !ns.Contains('/'))
                    names.Add(ns + "." + local);
                names.Add(local);
                names.Add(typeof(VisualElement).Namespace + "." + local);
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                Type found = null;
                foreach (string candidate in names)
                {
                    found = assemblies.Select(a => a.GetType(candidate, false)).FirstOrDefault(IsElementType);
                    if (found != null)
                        break;
                }
                if (found == null)
                {
                    string simple = local.Contains('.') ? local.Substring(local.LastIndexOf('.') + 1) : local;
                    found = assemblies.SelectMany(Types).FirstOrDefault(t => t.Name == simple && IsElementType(t));
                }
                TypesByTag[key] = found;
                return found;
            }
        }

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static bool IsElementType(Type t)
            => t != null && typeof(VisualElement).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;

        private static readonly string[] Late = { "choices", "low-value", "high-value", "index", "value" };

        private void ApplyAttributes(VisualElement element, IEnumerable<XAttribute> attributes)
        {
            List<XAttribute> list = attributes.Where(a => !a.IsNamespaceDeclaration).ToList();
            foreach (XAttribute a in list.OrderBy(a => Array.IndexOf(Late, a.Name.LocalName)))
                Apply(element, a.Name.LocalName, a.Value);
        }

        private void Apply(VisualElement element, string attribute, string value)
        {
            switch (attribute)
            {
                case "name":
                    element.name = value;
                    return;
                case "class":
                    foreach (string c in value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                        element.AddToClassList(c);
                    return;
                case "style":
                    StyleText.ApplyDeclarations(element.style, value, null);
                    return;
                case "enabled":
                    element.SetEnabled(!string.Equals(value, "false", StringComparison.OrdinalIgnoreCase));
                    return;
                case "tabindex":
                case "tab-index":
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int tabIndex))
                        element.tabIndex = tabIndex;
                    return;
                case "password":
                    attribute = "isPasswordField";
                    break;
                case "readonly":
                    attribute = "isReadOnly";
                    break;
                case "template":
                case "content-container":
                case "src":
                case "path":
                    return;
            }
            // Unity sets only the attributes an element's UXML traits declare. Here any other
            // attribute sets the public writable property with the same name, ignoring hyphens and
            // case, so show-input-field sets showInputField. Attributes with no such property, or
            // whose value TryConvert rejects, are dropped without a message.
            string key = attribute.Replace("-", string.Empty);
            PropertyInfo property = element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase))
                .OrderBy(p => p.DeclaringType == element.GetType() ? 0 : 1)
                .FirstOrDefault();
            if (property == null)
                return;
            if (property.PropertyType == typeof(VisualTreeAsset))
            {
                string file = Locate(value);
                if (file != null)
                    property.SetValue(element, FromFile(file));
            }
            else if (TryConvert(value, property.PropertyType, out object converted))
                property.SetValue(element, converted);
        }

        private static bool TryConvert(string value, Type type, out object converted)
        {
            converted = null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(string))
                converted = value;
            else if (type == typeof(bool) && bool.TryParse(value, out bool b))
                converted = b;
            else if (type == typeof(int) && int.TryParse(value, NumberStyles.Integer, inv, out int i))
                converted = i;
            else if (type == typeof(long) && long.TryParse(value, NumberStyles.Integer, inv, out long l))
                converted = l;
            else if (type == typeof(float) && float.TryParse(value, NumberStyles.Float, inv, out float f))
                converted = f;
            else if (type == typeof(double) && double.TryParse(value, NumberStyles.Float, inv, out double d))
                converted = d;
            else if (type == typeof(char) && value.Length > 0)
                converted = value[0];
            else if (type.IsEnum && Enum.TryParse(type, value.Replace("-", string.Empty), true, out object e))
                converted = e;
            else if (type == typeof(List<string>))
                converted = value.Split(',').Select(s => s.Trim()).ToList();
            return converted != null;
        }
    }
}
