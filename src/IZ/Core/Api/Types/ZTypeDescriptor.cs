using System;

namespace IZ.Core.Api.Types
{
    /// <summary>
    /// Base of every descriptor in a type map: the map it belongs to and the name it is known by.
    /// </summary>
    public abstract class ZTypeDescriptor
    {
        public IZTypeMap TypeMap { get; }

        public string Name { get; }

        protected ZTypeDescriptor(IZTypeMap typeMap, string name)
        {
            TypeMap = typeMap;
            Name = name;
        }

        /// <summary>
        /// The value as a T; a null or a value of another type is refused under the given name.
        /// </summary>
        public static T RequireReference<T>(object value, string name)
        {
            if (value is T t)
            {
                return t;
            }
            if (value == null)
            {
                throw new ArgumentNullException(name, $"{name} requires a {typeof(T).Name}");
            }
            throw new ArgumentException($"{name} requires a {typeof(T).Name}, not a {value.GetType().Name}", name);
        }

        public override string ToString() => $"{GetType().Name}({Name})";
    }
}
