using System;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// Not taken from what the API is sent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, Inherited = true)]
    public class InputIgnoreAttribute : Attribute
    {
    }
}
