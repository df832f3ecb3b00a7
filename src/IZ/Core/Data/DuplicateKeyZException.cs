using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace IZ.Core.Data
{
    /// <summary>
    /// A save added a model whose key another stored model holds.
    /// </summary>
    public class DuplicateKeyZException : ZException
    {
        public DuplicateKeyZException(IZContext context, string message) : base(context, message)
        {
        }
    }
}
