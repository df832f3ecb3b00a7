using IZ.Core.Api.Types;

namespace IZ.Core.Api
{
    /// <summary>A selected property of an object, with the selection of its value when that is an object.</summary>
    public class GraphField
    {
        public ZPropertyDescriptor Property { get; }

        /// <summary>The nested selection of an object field; null for a scalar.</summary>
        public GraphSelection Selection { get; }

        /// <summary>The method that computes the property when the object does not hold it (ZObjectDescriptor.GetResolver).</summary>
        public ZMethodDescriptor Resolver { get; }

        public GraphField(ZPropertyDescriptor property, GraphSelection selection, ZMethodDescriptor resolver = null)
        {
            Property = property;
            Selection = selection;
            Resolver = resolver;
        }
    }
}
