using System;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// Models of this type are kept in the data cache once loaded.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class CacheAttribute : Attribute
    {
    }
}
