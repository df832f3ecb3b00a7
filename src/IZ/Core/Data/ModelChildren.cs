using System.Linq;
using System.Reflection;

namespace IZ.Core.Data
{
    public static class ModelChildren
    {
        /// <summary>
        /// A new child of <paramref name="parent"/> with the given key, in the parent's context and
        /// pointing back at the parent through its member of the parent's type. It is not added to
        /// the parent's children.
        /// </summary>
        public static TChild CreateChildModelId<TChild, TKey>(this TransientObject parent, TKey id) where TChild : ModelKey<TKey>, new()
        {
            var child = new TChild { Context = parent.Context, Id = id };
            var link = typeof(TChild).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && p.PropertyType != typeof(object) && p.PropertyType.IsInstanceOfType(parent))
                .OrderByDescending(p => p.PropertyType == parent.GetType())
                .FirstOrDefault();
            link?.SetValue(child, parent);
            return child;
        }
    }
}
