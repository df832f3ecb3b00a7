/*
 * Reflection checks on a property's type: is it List<T>, what is its item type, and does it
 * enumerate items assignable to T.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veldetro.Core.Xml
{
    /// <summary>
    /// The list questions XmlObject asks of a bound property's type.
    /// </summary>
    internal static class XmlTypeExtensions
    {
        /// <summary>
        /// Only a closed List&lt;T&gt; counts; a subclass of List&lt;T&gt; or any other collection
        /// gives false.
        /// </summary>
        internal static bool IsListType(this Type type) =>
            type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);

        /// <summary>
        /// Expects a generic type. On a non-generic type the argument array is empty, and indexing
        /// it throws.
        /// </summary>
        internal static Type GetListType(this Type type) => type.GetGenericArguments()[0];

        /// <summary>
        /// Strings are excluded though enumerable. Arrays are tested by element type, other
        /// generics by their first type argument, so Dictionary&lt;K,V&gt; is tested on K.
        /// </summary>
        internal static bool IsEnumerableType<T>(this Type type) =>
            type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type)
            && (type.IsArray
                ? typeof(T).IsAssignableFrom(type.GetElementType())
                : type.IsGenericType && typeof(T).IsAssignableFrom(type.GetGenericArguments()[0]));
    }
}
