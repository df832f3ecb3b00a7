using System;
using IZ.Core.Api;

namespace IZ.Core.Contexts
{
    public static partial class ZContexts
    {
        /// <summary>A new query, mutation or subscription group bound to the context.</summary>
        public static TGroup BeginRequest<TGroup>(this IZContext context) where TGroup : ZApiBase =>
            (TGroup)Activator.CreateInstance(typeof(TGroup), new object[] { context });
    }
}
