using IZ.Core.Contexts;

namespace IZ.Core.Api
{
    /// <summary>Base of the query groups.</summary>
    public abstract class ZQueryBase : ZApiBase
    {
        protected ZQueryBase(IZContext context) : base(context)
        {
        }
    }
}
