/*
 * Maps XML elements onto C# objects by reflection, and writes such objects back out as XML.
 * Loading starts in CreateFromXmlNode, which builds an instance and calls LoadXmlNode. LoadXmlNode
 * sends each attribute and child node through AssignValue, which finds the property tagged for
 * that name, converts the text and sets or appends the value, creating nested XmlObjects
 * recursively. Two static caches shared by all subclasses remember which properties carry
 * MusicXmlAttribute and which property matches each tag. WriteXmlTree walks the same properties to
 * rebuild a document, turning attribute-marked properties into attributes and content-marked ones
 * into text or child elements.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using Veldetro.Core.Xml.MusicXml.BaseClasses;
using Veldetro.Core.Xml.MusicXml.Exceptions;

namespace Veldetro.Core.Xml
{
    public abstract class XmlObject : TransientObject
    {
        /// <summary>
        /// Per-type cache of the properties that carry at least one MusicXmlAttribute; it is filled
        /// lazily on first use and shared across threads and instances.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, List<PropertyInfo>> _xmlProperties
            = new ConcurrentDictionary<Type, List<PropertyInfo>>();

        /// <summary>
        /// Per-(type, tag) cache of the matching property; a tag with no match is stored as null,
        /// so later misses skip the search.
        /// </summary>
        private static readonly ConcurrentDictionary<(Type t, string key), PropertyInfo> _xmlPropertyByTag
            = new ConcurrentDictionary<(Type t, string key), PropertyInfo>();

        protected string _nodeType;
        protected XmlNode _node;

        /// <summary>
        /// Starts with a null context; CreateFromXmlNode and Collapse set Context afterwards,
        /// before any loading that raises errors through it.
        /// </summary>
        protected XmlObject() : base(null)
        {
        }

        /***
         * A mapping from XML key to C# Type this can be instantiated from it
         */
        protected abstract Dictionary<string, Type> XmlTypes { get; }

        public string ToXmlString()
        {
            // Returns the text of the node last loaded or written, or an empty string for an
            // object built without a node.
            return _node?.OuterXml ?? "";
        }

        /// <summary>
        /// Records the node, then feeds every attribute and every child node to AssignValue. A node
        /// loaded a second time into the same object adds to or overwrites what the first load set.
        /// </summary>
        protected virtual void LoadXmlNode(XmlNode node)
        {
            _nodeType = node.Name;
            _node = node;
            if (node.Attributes != null)
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    LoadAttribute(attribute);
                }
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                LoadChildNode(child);
            }
        }

        internal List<PropertyInfo> XmlProperties => GetXmlProperties(GetType());

        private static List<PropertyInfo> GetXmlProperties(Type t)
        {
            return _xmlProperties.GetOrAdd(t,
                t2 => t2.GetProperties()
                    .Where(p => p.GetCustomAttributes<MusicXmlAttribute>().Any())
                    .ToList());
        }

        internal PropertyInfo GetXmlProperty(string key)
        {
            // Scans the cached tagged properties for the first one whose XmlTagNames contains the
            // key; the result, including null, is cached for this runtime type.
            return _xmlPropertyByTag.GetOrAdd((GetType(), key), k => GetXmlProperties(k.t)
                .FirstOrDefault(p => p.GetCustomAttributes<MusicXmlAttribute>()
                    .Any(a => a.XmlTagNames.Contains(k.key))));
        }

        /// <summary>
        /// Converts one attribute value or child element text to the tagged property's type and
        /// stores it. The property type is unwrapped from Nullable and, when IsListType reports a
        /// list, from its element type too. So for List&lt;int?&gt; with val "3", the value type
        /// ends as int, 3 is parsed, and it is appended to the list. XmlObject-typed values are
        /// built from the child node rather than from val.
        /// </summary>
        protected virtual void AssignValue(string key, string val, XmlNode child = null)
        {
            Type valueType = null;
            try
            {
                var xmlProperty = GetXmlProperty(key);
                if (xmlProperty == null)
                {
                    // An unknown key with an empty value is dropped silently; any other unknown
                    // key only logs a warning, so unmapped XML never stops loading.
                    if (val == "")
                        return;
                    ZContexts.Warning(Log, "[XML] <{type}> has unknown {t2}: {key}={val}",
                        new object[] {_nodeType, child != null ? "child" : "attribute", key, val});
                    return;
                }

                valueType = Nullable.GetUnderlyingType(xmlProperty.PropertyType) ?? xmlProperty.PropertyType;
                var isListType = valueType.IsListType();
                valueType = isListType ? Nullable.GetUnderlyingType(valueType.GetListType()) ?? valueType.GetListType() : valueType;
                object newValue = null;
                if (valueType == typeof(string))
                    newValue = val;
                else if (valueType == typeof(char))
                    newValue = val[0];
                else if (valueType == typeof(int))
                    newValue = int.Parse(val);
                else if (valueType == typeof(uint))
                    newValue = uint.Parse(val);
                else if (valueType == typeof(short))
                    newValue = short.Parse(val);
                else if (valueType == typeof(ushort))
                    newValue = ushort.Parse(val);
                else if (valueType == typeof(decimal))
                    newValue = decimal.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                else if (valueType == typeof(bool))
                    newValue = MaybeParseBool(val);
                else if (valueType == typeof(float))
                    newValue = float.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                else if (valueType == typeof(DateTime))
                    newValue = Convert.ToDateTime(val);
                else if (valueType.IsSubclassOf(typeof(XmlObject)) && !valueType.IsAbstract)
                    newValue = ExtendChildObject(valueType, child, isListType ? null : (XmlObject) xmlProperty.GetValue(this));
                else if (XmlTypes.ContainsKey(key))
                {
                    // Covers types that are abstract or not XmlObject subclasses: the key's entry
                    // in XmlTypes decides which concrete class is built from the child node.
                    valueType = XmlTypes[key];
                    newValue = ExtendChildObject(valueType, child,
                        isListType ? null : (XmlObject) xmlProperty.GetValue(this));
                }
                else
                    throw new ParseMusicXmlException(Context,
                        $"[XML] <{_nodeType}> cannot convert '{val}' to {valueType} for {key} in {string.Join(", ", XmlTypes.Keys)}");

                if (isListType)
                {
                    // For list properties, the item is appended to the existing list, or to a new
                    // list of the property type when none exists, so repeated elements accumulate
                    // in document order.
                    var list = xmlProperty.GetValue(this) ?? Activator.CreateInstance(xmlProperty.PropertyType);
                    if (list == null)
                        throw new InternalZException(Context, $"Failed to create {xmlProperty.PropertyType}");

                    list.GetType().GetMethod("Add").Invoke(list, new object[] {newValue});
                    newValue = list;
                }

                xmlProperty.SetValue(this, newValue);
            }
            catch (Exception e)
            {
                // Any failure inside, including the ParseMusicXmlException thrown above, is
                // rewrapped with the node, value, target type and key; valueType is still null if
                // the failure came before it was resolved.
                throw new InternalZException(Context,
                    $"[XML] <{_nodeType}> cannot convert '{val}' to {valueType} for {key} because: {e.Message}", e);
            }
        }

        protected virtual void LoadChildNode(XmlNode child)
        {
            // Comments are skipped; text nodes arrive here named "#text", so they reach a property
            // whose tag is "#text".
            if (child.Name == "#comment")
                return;

            AssignValue(child.Name, child.InnerText, child);
        }

        protected virtual void LoadAttribute(XmlAttribute attribute)
        {
            AssignValue(attribute.Name, attribute.Value);
        }

        private static XmlObject CreateFromXmlNode(IZContext context, Type type, XmlNode node)
        {
            var xmlObject = (XmlObject) Activator.CreateInstance(type) ??
                            throw new InternalZException(context, $"Failed to create {type}");
            // Context must be set before LoadXmlNode, because nested children are created with
            // this object's Context.
            xmlObject.Context = context;
            if (node != null) xmlObject.LoadXmlNode(node);

            return xmlObject;
        }

        protected static TXml CreateFromXmlNode<TXml>(IZContext context, XmlNode node)
            where TXml : XmlObject, new()
        {
            return (TXml) CreateFromXmlNode(context, typeof(TXml), node);
        }

        /// <summary>
        /// Builds a new child object when the property holds none. For a non-list property that
        /// already holds one, it loads the new node into that same object, merging repeated
        /// elements into a single instance. List properties pass null, so each element gets a new
        /// object.
        /// </summary>
        private object ExtendChildObject(Type type, XmlNode node, XmlObject child, bool allowMultiple = true)
        {
            if (child == null)
            {
                child = CreateFromXmlNode(Context, type, node);
            }
            else
            {
                if (!allowMultiple)
                    throw new ParseMusicXmlException(Context, $"<{_nodeType}> may only contain one <{node?.Name}>");

                if (node != null) child.LoadXmlNode(node);
            }

            return child;
        }


        /// <summary>
        /// An empty string counts as true, so an attribute present with no value reads as set.
        /// "yes"/"no" and "true"/"false" match in any case; anything else yields null.
        /// FormatXmlValue writes true as "yes", which this reads back as true.
        /// </summary>
        protected virtual bool? MaybeParseBool(string str)
        {
            if (str == null)
                return null;
            if (str == "")
                return true;

            str = str.ToLower();
            if (str == "no" || str == "false")
                return false;
            if (str == "yes" || str == "true")
                return true;
            if (bool.TryParse(str, out var res))
                return res;

            return null;
        }


        internal PropertyInfo EnsureXmlProperty(string key)
        {
            return GetXmlProperty(key) ?? throw new ParseMusicXmlException(Context,
                $"[XML] <{_nodeType}> does not contain: '{key}'");
        }


        /// <summary>
        /// Copies each tagged property that is non-null on the other object. Values that
        /// IsEnumerableType treats as enumerables of XmlObject are appended to this object's
        /// collection, or to a new one of the source's type. Other values overwrite, so repeated
        /// calls concatenate lists and let later scalars win.
        /// </summary>
        internal void CopyFrom(XmlObject other)
        {
            foreach (var prop in XmlProperties)
            {
                var val = prop.GetValue(other);
                if (val == null) continue;
                if (val.GetType().IsEnumerableType<XmlObject>())
                {
                    var source = (IEnumerable) val;
                    var target = prop.GetValue(this) ?? Activator.CreateInstance(val.GetType());
                    var add = val.GetType().GetMethod("Add");
                    foreach (XmlObject src in source)
                    {
                        add.Invoke(target, new object[]{src});
                    }

                    val = target;
                }

                prop.SetValue(this, val);
            }
        }

        /// <summary>
        /// Maps each concrete subclass of TXml in TXml's assembly to its kebab-cased, lower-cased
        /// class name; two classes giving the same name make ToDictionary throw.
        /// </summary>
        internal static Dictionary<string, Type> GetTypeMap<TXml>()
        {
            return typeof(TXml).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(TXml)) && !t.IsAbstract)
                .ToDictionary(t => t.Name.ToKebabCase(true).ToLower(), t => t);
        }

        public XmlDocument WriteXmlTree(string rootName)
        {
            // XmlResolver is null so the document does no external resolution.
            XmlDocument doc = new XmlDocument() { XmlResolver = null };
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            doc.AppendChild(WriteElement(doc, this, rootName));
            // The new root becomes this object's node, so ToXmlString afterwards returns the
            // written XML; nested objects keep their earlier nodes.
            _node = doc.DocumentElement;
            return doc;
        }

        /// <summary>
        /// Builds one element from the object's tagged properties, skipping null values and
        /// indexers. Attribute-marked properties become attributes; a content property tagged only
        /// "#text" becomes the element's text. Other content properties become child elements, with
        /// XmlObject values written recursively. Properties with neither marker are not written.
        /// </summary>
        private static XmlElement WriteElement(XmlDocument doc, XmlObject obj, string tag)
        {
            var el = doc.CreateElement(tag);
            // Ordering by metadata token gives a fixed property order, unlike the order
            // GetProperties returns.
            foreach (var property in obj.XmlProperties.OrderBy(p => p.MetadataToken))
            {
                if (property.GetIndexParameters().Length != 0)
                    continue;
                var attrs = property.GetCustomAttributes<MusicXmlAttribute>(true).ToList();
                var attribute = attrs.OfType<MusicXmlAttributeAttribute>().FirstOrDefault();
                var content = attrs.OfType<MusicXmlContentAttribute>().FirstOrDefault();
                var val = property.GetValue(obj);
                if (val == null)
                    continue;
                if (attribute != null)
                {
                    var formatted = FormatXmlValue(val);
                    if (formatted == null)
                        throw new InvalidOperationException($"Cannot write {property.Name}");
                    el.SetAttribute(attribute.XmlTagNames[0], formatted);
                    continue;
                }
                if (content == null)
                    continue;
                if (content.XmlTagNames.Length == 1 && content.XmlTagNames[0] == "#text")
                {
                    var formatted = FormatXmlValue(val);
                    if (formatted == null)
                        throw new InvalidOperationException($"Cannot write {property.Name}");
                    el.InnerText = formatted;
                    continue;
                }
                // A string, number or enum (or each one in a list) becomes a child element holding
                // its text, as loading reads it back.
                if (val is IEnumerable seq && val is not XmlObject && val is not string)
                {
                    foreach (var item in seq)
                    {
                        if (item is not XmlObject child)
                        {
                            if (item != null)
                                el.AppendChild(WriteValue(doc, item, content.XmlTagNames[0]));
                            continue;
                        }
                        el.AppendChild(WriteElement(doc, child, TagFor(child, content.XmlTagNames)));
                    }
                    continue;
                }
                if (val is XmlObject single)
                    el.AppendChild(WriteElement(doc, single, TagFor(single, content.XmlTagNames)));
                else
                    el.AppendChild(WriteValue(doc, val, content.XmlTagNames[0]));
            }
            return el;
        }

        private static XmlElement WriteValue(XmlDocument doc, object value, string tag)
        {
            var el = doc.CreateElement(tag);
            el.InnerText = FormatXmlValue(value) ?? throw new InvalidOperationException($"Cannot write {tag}");
            return el;
        }

        /// <summary>
        /// With one tag it is used as is; with several, the child's class name, minus any
        /// "Partwise" suffix and kebab-cased, must equal one of them exactly, or writing fails.
        /// </summary>
        private static string TagFor(XmlObject child, string[] tags)
        {
            if (tags.Length == 1)
                return tags[0];
            var name = child.GetType().Name;
            if (name.EndsWith("Partwise", StringComparison.Ordinal))
                name = name[..^"Partwise".Length];
            var kebab = name.ToKebabCase(true);
            foreach (var t in tags)
            {
                if (t == kebab)
                    return t;
            }
            throw new InvalidOperationException($"No MusicXML tag for {child.GetType().Name}");
        }

        /// <summary>
        /// Formats values in the invariant culture, so decimals use "." as the separator, matching
        /// how AssignValue parses them. Bools are written as "yes"/"no". Other primitives and enums
        /// use Convert.ToString, and any other type gives null, which callers turn into an
        /// exception.
        /// </summary>
        private static string FormatXmlValue(object value)
        {
            switch (value)
            {
                case bool b:
                    return b ? "yes" : "no";
                case decimal d:
                    return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case double db:
                    return db.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case float f:
                    return f.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case string s:
                    return s;
            }
            var t = value.GetType();
            if (t.IsPrimitive || t.IsEnum)
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            return null;
        }
    }
}
