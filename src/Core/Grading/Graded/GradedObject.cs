/*
 * Abstract layer between GradedBase and concrete graded types such as GradedNote; it adds no
 * members and passes context, options and id straight to the base.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores;
using MessagePack;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Grading.Graded
{
    public abstract class GradedObject : GradedBase
    {
        public GradedObject(IZContext context = null, GradingOptions opts = null, string id = null) 
            : base(context, opts, id)
        {
        }
    }
}
