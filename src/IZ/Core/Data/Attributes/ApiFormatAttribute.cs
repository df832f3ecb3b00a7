using System;
using System.Linq;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// Limits a member to the listed formats (a null entry is the default format). Enum values
    /// count by their name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, Inherited = true)]
    public class ApiFormatAttribute : Attribute
    {
        public ApiFormatAttribute()
        {
            Formats = Array.Empty<string>();
        }

        public ApiFormatAttribute(params string[] formats)
        {
            Formats = formats ?? new string[] { null };
        }

        public ApiFormatAttribute(params object[] formats)
        {
            Formats = (formats ?? new object[] { null }).Select(f => f?.ToString()).ToArray();
        }

        public string[] Formats { get; }

        public bool HasFormat(string format) => Formats.Contains(format);
    }
}
