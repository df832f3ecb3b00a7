using IZ.Core.Contexts;

namespace IZ.Core.Api
{
    /// <summary>Base of the subscription groups.</summary>
    public abstract class ZSubscriptionBase : ZApiBase
    {
        protected ZSubscriptionBase(IZContext context) : base(context)
        {
        }
    }
}
