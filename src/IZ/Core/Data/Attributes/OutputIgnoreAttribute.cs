using System;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// Left out of what the API returns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, Inherited = true)]
    public class OutputIgnoreAttribute : Attribute
    {
    }
}
