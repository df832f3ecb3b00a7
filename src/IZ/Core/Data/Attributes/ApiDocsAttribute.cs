using System;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// The text that documents a type or member in the API.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true)]
    public class ApiDocsAttribute : Attribute
    {
        public ApiDocsAttribute(string docs = null)
        {
            Docs = docs;
        }

        public string Docs { get; }
    }
}
