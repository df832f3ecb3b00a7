using System;
using System.Linq;

namespace IZ.Core.Data
{
    /// <summary>
    /// The columns that together form the stored key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ApiKeyAttribute : Attribute
    {
        public ApiKeyAttribute(string column, params string[] columns)
        {
            Columns = new[] { column }.Concat(columns ?? Array.Empty<string>()).ToArray();
        }

        public string[] Columns { get; }
    }
}
