namespace IZ.Core.Api.Types
{
    public static class ZTypeDescriptorExtensions
    {
        /// <summary>The value as a T; see ZTypeDescriptor.RequireReference.</summary>
        public static T RequireReference<T>(this object value, string name) => ZTypeDescriptor.RequireReference<T>(value, name);
    }
}
