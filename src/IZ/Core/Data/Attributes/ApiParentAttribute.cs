using System;

namespace IZ.Core.Data.Attributes
{
    /// <summary>
    /// Names the member holding the parent of this model, and what deleting the parent does to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class ApiParentAttribute : Attribute
    {
        public ApiParentAttribute(string propertyName, Type parentType = null, ApiDeleteBehavior deleteBehavior = ApiDeleteBehavior.Cascade)
        {
            PropertyName = propertyName;
            ParentType = parentType;
            DeleteBehavior = deleteBehavior;
        }

        public string PropertyName { get; }

        public Type ParentType { get; }

        public ApiDeleteBehavior DeleteBehavior { get; }
    }
}
