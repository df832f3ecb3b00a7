using System;

namespace IZ.Core.Contexts
{
    /// <summary>
    /// Hands out the root context that services built by a provider run under.
    /// </summary>
    public interface IProvideRootContext
    {
        IZRootContext GetRootContext(IServiceProvider sp);
    }
}
