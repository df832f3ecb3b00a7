using IZ.Core.Data;

namespace IZ.Core.Contexts
{
    public partial interface IZContext
    {
        /// <summary>
        /// The context's loader of related rows, kept in its data bag.
        /// </summary>
        ZResolver Resolver => ZResolver.Of(this);
    }
}
