using System;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// A member whose value is reported with the object's events, under the given name or its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public class ObservableAttribute : Attribute
    {
        public ObservableAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
