/*
 * Infers a rough schema from sample XML nodes. Every element name gets one shared XmlSchema that
 * merges what was seen in all its occurrences: its attribute names, whether it held text, and its
 * child element names, with a flag telling whether a child ever appeared more than once under one
 * parent. Parse resets the shared registry, walks the given nodes recursively, and returns one
 * schema per distinct element name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Veldetro.Core.Xml
{
	public class XmlSchema
	{
		private static readonly Dictionary<string, XmlSchema> _schemas = new Dictionary<string, XmlSchema>();
		public string Name { get; }
		public List<string> Attributes { get; } = new List<string>();
		public bool HasText { get; private set; }
		public Dictionary<string, System.Tuple<XmlSchema, bool>> Children { get; } = new Dictionary<string, System.Tuple<XmlSchema, bool>>();

		private XmlSchema(string name)
		{
			Name = name;
		}

		private static XmlSchema ForType(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
				throw new System.ArgumentException($"Node: {name}");

			if (!_schemas.ContainsKey(name))
				_schemas[name] = new XmlSchema(name);

			return _schemas[name];
		}

		private static XmlSchema FromNode(XmlNode node)
		{
			var schema = ForType(node.Name);

			// Attributes
			if (node.Attributes != null)
			{
				foreach (XmlAttribute attr in node.Attributes)
				{
					if (!schema.Attributes.Contains(attr.Name))
						schema.Attributes.Add(attr.Name);
				}
			}

			// Children
			var seen = new HashSet<string>();

			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.Name == "#text")
				{
					schema.HasText = true;
					continue;
				}

				// Once a child is marked repeated it stays marked: for
				// <measure><note/><note/></measure>, the second note is in seen, so note becomes
				// repeated.
				bool repeated = schema.Children.ContainsKey(child.Name) && schema.Children[child.Name].Item2;

				schema.Children[child.Name] =
					new System.Tuple<XmlSchema, bool>(FromNode(child), repeated || seen.Contains(child.Name));

				seen.Add(child.Name);
			}

			return schema;
		}

		public static List<XmlSchema> Parse(params XmlNode[] nodes)
		{
			_schemas.Clear();

			foreach (XmlNode node in nodes)
			{
				FromNode(node);
			}

			var list = _schemas.Values.ToList();
			// The registry is cleared on both sides of Parse, so separate calls never share
			// schemas.
			_schemas.Clear();
			return list;
		}

		public override string ToString()
		{
			// Produces text such as "note [type, id] => pitch, duration".
			var s = Name;

			if (Attributes.Any())
				s += " [" + string.Join(", ", Attributes) + "]";

			if (Children.Any())
				s += " => " + string.Join(", ", Children.Keys);

			return s;
		}
	}
}
