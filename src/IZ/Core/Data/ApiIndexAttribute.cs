using System;

namespace IZ.Core.Data
{
    /// <summary>
    /// A stored index over the named columns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ApiIndexAttribute : Attribute
    {
        public ApiIndexAttribute(params string[] columns)
        {
            Columns = columns;
        }

        public string[] Columns { get; }

        public bool IsUnique { get; set; }
    }
}
