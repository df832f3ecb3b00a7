using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IZ.Core.Api.Types;
using IZ.Core.Data;

namespace IZ.Core.Api
{
    /// <summary>
    /// The fields of an object that a result set selects, nested objects with their own fields,
    /// and for a polymorphic object the extra fields of each subtype.
    /// </summary>
    public class GraphSelection
    {
        public ZObjectDescriptor Object { get; }

        public List<GraphField> Fields { get; } = new List<GraphField>();

        public Dictionary<ZObjectDescriptor, GraphSelection> Subtypes { get; } = new Dictionary<ZObjectDescriptor, GraphSelection>();

        private GraphSelection(ZObjectDescriptor o)
        {
            Object = o;
        }

        /// <summary>
        /// The selection of a value type for a result set, or null for a scalar. An object type
        /// already on the path is not entered again.
        /// </summary>
        public static GraphSelection Build(IZTypeMap map, Type type, string resultSet) =>
            Build(map, map.GetObjectOf(type), resultSet, new HashSet<ZObjectDescriptor>());

        private static GraphSelection Build(IZTypeMap map, ZObjectDescriptor o, string resultSet, HashSet<ZObjectDescriptor> path)
        {
            if (o == null || !path.Add(o))
            {
                return null;
            }
            var selection = new GraphSelection(o);
            selection.AddFields(map, o, resultSet, path, null);
            if (o.IsPolymorphic)
            {
                foreach (Type subtype in o.PolymorphicTypes)
                {
                    ZObjectDescriptor sub = map.GetObject(subtype);
                    if (sub == null || sub == o || path.Contains(sub))
                    {
                        continue;
                    }
                    path.Add(sub);
                    var subSelection = new GraphSelection(sub);
                    subSelection.AddFields(map, sub, resultSet, path, selection);
                    path.Remove(sub);
                    if (subSelection.Fields.Count > 0)
                    {
                        selection.Subtypes[sub] = subSelection;
                    }
                }
            }
            path.Remove(o);
            return selection;
        }

        private void AddFields(IZTypeMap map, ZObjectDescriptor o, string resultSet, HashSet<ZObjectDescriptor> path, GraphSelection baseSelection)
        {
            foreach (ZPropertyDescriptor p in o.OrderedProperties)
            {
                ZObjectDescriptor child = map.GetObjectOf(p.ValueType);
                bool unmappedModel = child == null && IsModel(p.ValueType);
                if (p.IsOutputIgnored || unmappedModel || !p.IsSelectedBy(resultSet, child != null)
                    || baseSelection != null && baseSelection.Fields.Any(f => f.Property.SelectionName == p.SelectionName))
                {
                    continue;
                }
                if (child == null)
                {
                    Fields.Add(new GraphField(p, null, o.GetResolver(p)));
                    continue;
                }
                GraphSelection childSelection = Build(map, child, resultSet, path);
                if (childSelection != null && childSelection.Fields.Count > 0)
                {
                    Fields.Add(new GraphField(p, childSelection, o.GetResolver(p)));
                }
            }
        }

        /// <summary>A stored model (or a list of them): an object with fields, never one JSON value.</summary>
        private static bool IsModel(Type type)
        {
            Type t = ZTypeMaps.GetElementType(type) ?? type;
            return typeof(ModelId).IsAssignableFrom(Nullable.GetUnderlyingType(t) ?? t);
        }

        public GraphField GetField(string selectionName) => Fields.FirstOrDefault(f => f.Property.SelectionName == selectionName);

        /// <summary>The selection that applies to a value of the given concrete type.</summary>
        public GraphSelection For(Type concrete)
        {
            foreach (var sub in Subtypes)
            {
                if (sub.Key.Type == concrete)
                {
                    return sub.Value;
                }
            }
            return null;
        }

        /// <summary>The selection in GraphQL text: "{ a b { c } ... on T { d } }".</summary>
        public void Write(StringBuilder text)
        {
            text.Append("{ ");
            if (Object.IsPolymorphic)
            {
                text.Append("__typename ");
            }
            foreach (GraphField f in Fields)
            {
                text.Append(f.Property.SelectionName).Append(' ');
                if (f.Selection != null)
                {
                    f.Selection.Write(text);
                    text.Append(' ');
                }
            }
            foreach (var sub in Subtypes)
            {
                text.Append("... on ").Append(sub.Key.Name).Append(' ');
                sub.Value.Write(text);
                text.Append(' ');
            }
            text.Append('}');
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            Write(text);
            return text.ToString();
        }
    }
}
