/*
 * Base for engravings that are kept as named shape groups instead of being drawn; each one adds
 * its group as a child of the parent group.
 */
namespace Veldetro.Core.Engraving.Engravings;

using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils.Drawing;
using Veldetro.Core.Engraving.Engravings.Shapes;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Time;

[ApiDocs("CONCEPTS are not actually engraved, but are stored for manipulation purposes internally")]
abstract class ConceptEngraving : Engraving {
    protected abstract string ChildId { get; }

    public virtual GradedObject Graded => null;

    /// <summary>
    /// Merges the given shapes with the extras and drops nulls and duplicates; Union keeps
    /// first-seen order.
    /// </summary>
    protected List<ShapeEngraving> GetShapes(IEnumerable<ShapeEngraving> shapes, params ShapeEngraving[] others) =>
        shapes.Union(others).Where(s => s != null).Cast<ShapeEngraving>().ToList();

    /// <summary>
    /// The id is the type name without "Engraving" plus ChildId, so "StaffEngraving" with id 3
    /// gives "Staff#3".
    /// </summary>
    internal virtual ShapeGroup ToShapeGroup(ShapeGroup parent) =>
        new(Context, Position, Size, Style, $"{GetType().Name.Replace("Engraving", "")}#{ChildId}",
            StaffIdx, Voice, parent, this.GetBeatRange(), Graded, ConstrainOnset);

    internal override ShapeGroup AddToShapeGroup(ShapeGroup group) =>
        group.AddChild(ToShapeGroup(group));
}
