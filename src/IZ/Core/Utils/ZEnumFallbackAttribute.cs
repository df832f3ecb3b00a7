using System;

namespace IZ.Core.Utils
{
    /// <summary>
    /// The member an enum value reads as when the name given is not one of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class ZEnumFallbackAttribute : Attribute
    {
        public ZEnumFallbackAttribute(string fallback)
        {
            Fallback = fallback;
        }

        public string Fallback { get; }
    }
}
