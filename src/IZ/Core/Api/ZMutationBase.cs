using IZ.Core.Contexts;

namespace IZ.Core.Api
{
    /// <summary>Base of the mutation groups.</summary>
    public abstract class ZMutationBase : ZApiBase
    {
        protected ZMutationBase(IZContext context) : base(context)
        {
        }
    }
}
