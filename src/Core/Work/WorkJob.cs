using IZ.Core.Contexts;

namespace Veldetro.Core.Work
{
    /// <summary>
    /// Base type for a single unit of background work.
    /// </summary>
    public abstract class WorkJob : LogicBase
    {
        /// <summary>
        /// Jobs are built with a null argument to the base, so they take no context at
        /// construction.
        /// </summary>
        protected WorkJob() : base(null)
        {
        }
    }
}
