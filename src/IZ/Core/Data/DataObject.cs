/*
 * A stored model, made with or without a context, which it passes to TransientObject.
 */
using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    /// <summary>
    /// A stored model.
    /// </summary>
    public partial class DataObject : TransientObject
    {
        public DataObject()
        {
        }

        public DataObject(IZContext context) : base(context)
        {
        }
    }
}
