// Stand-in for the program's server: the selection a request asked for, over the planned one.
using System.Collections.Generic;
using System.Linq;
using HotChocolate.Language;
using IZ.Core.Api;

namespace Veldetro.Server
{
    /// <summary>
    /// Narrows a planned selection (the result set's fields) to the fields an operation names,
    /// through fragment spreads and inline fragments.
    /// </summary>
    public static class Selections
    {
        public static void Narrow(GraphSelection planned, SelectionSetNode asked, Dictionary<string, FragmentDefinitionNode> fragments)
        {
            if (planned != null && asked != null)
            {
                Narrow(planned, new List<ISelectionNode>(asked.Selections), fragments);
            }
        }

        private static void Narrow(GraphSelection planned, List<ISelectionNode> asked, Dictionary<string, FragmentDefinitionNode> fragments)
        {
            var fields = new Dictionary<string, List<ISelectionNode>>();
            var bySubtype = new Dictionary<string, List<ISelectionNode>>();
            Collect(planned.Object.Name, asked, fragments, fields, bySubtype);
            planned.Fields.RemoveAll(f => !fields.ContainsKey(f.Property.SelectionName));
            foreach (GraphField f in planned.Fields.Where(f => f.Selection != null))
            {
                Narrow(f.Selection, fields[f.Property.SelectionName], fragments);
            }
            foreach (var sub in planned.Subtypes)
            {
                var own = new List<ISelectionNode>(asked);
                if (bySubtype.TryGetValue(sub.Key.Name, out List<ISelectionNode> more))
                {
                    own.AddRange(more);
                }
                Narrow(sub.Value, own, fragments);
            }
        }

        private static void Collect(string typeName, IEnumerable<ISelectionNode> asked, Dictionary<string, FragmentDefinitionNode> fragments,
            Dictionary<string, List<ISelectionNode>> fields, Dictionary<string, List<ISelectionNode>> bySubtype)
        {
            foreach (ISelectionNode node in asked)
            {
                switch (node)
                {
                    case FieldNode field:
                        if (!fields.TryGetValue(field.Name.Value, out List<ISelectionNode> children))
                        {
                            fields[field.Name.Value] = children = new List<ISelectionNode>();
                        }
                        if (field.SelectionSet != null)
                        {
                            children.AddRange(field.SelectionSet.Selections);
                        }
                        break;
                    case InlineFragmentNode inline:
                        Include(typeName, inline.TypeCondition?.Name.Value, inline.SelectionSet, fragments, fields, bySubtype);
                        break;
                    case FragmentSpreadNode spread when fragments.TryGetValue(spread.Name.Value, out FragmentDefinitionNode f):
                        Include(typeName, f.TypeCondition.Name.Value, f.SelectionSet, fragments, fields, bySubtype);
                        break;
                }
            }
        }

        private static void Include(string typeName, string condition, SelectionSetNode set, Dictionary<string, FragmentDefinitionNode> fragments,
            Dictionary<string, List<ISelectionNode>> fields, Dictionary<string, List<ISelectionNode>> bySubtype)
        {
            if (condition == null || condition == typeName)
            {
                Collect(typeName, set.Selections, fragments, fields, bySubtype);
                return;
            }
            if (!bySubtype.TryGetValue(condition, out List<ISelectionNode> list))
            {
                bySubtype[condition] = list = new List<ISelectionNode>();
            }
            list.AddRange(set.Selections);
        }
    }
}
