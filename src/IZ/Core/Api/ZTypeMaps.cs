using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using IZ.Core.Api.Types;

namespace IZ.Core.Api
{
    /// <summary>
    /// Lookups over a type map: a group's method and its field name, the object descriptor of a
    /// CLR type, and the GraphQL names of types.
    /// </summary>
    public static class ZTypeMaps
    {
        private static readonly ConditionalWeakTable<IZTypeMap, Dictionary<Type, ZObjectDescriptor>> ByType =
            new ConditionalWeakTable<IZTypeMap, Dictionary<Type, ZObjectDescriptor>>();

        /// <summary>The kind key of a group type: ZQueryBase, ZMutationBase or ZSubscriptionBase.</summary>
        public static Type GetKind(Type groupType)
        {
            for (Type t = groupType; t != null; t = t.BaseType)
            {
                if (t == typeof(ZQueryBase) || t == typeof(ZMutationBase) || t == typeof(ZSubscriptionBase))
                {
                    return t;
                }
            }
            throw new ArgumentException($"{groupType.Name} is not a query, mutation or subscription group");
        }

        public static ApiExecutionType GetExecutionType(Type kind) =>
            kind == typeof(ZMutationBase) ? ApiExecutionType.Mutation
            : kind == typeof(ZSubscriptionBase) ? ApiExecutionType.Subscription
            : ApiExecutionType.Query;

        /// <summary>
        /// The descriptor of a group's method by its name, with the field name it is registered under.
        /// </summary>
        public static KeyValuePair<string, ZMethodDescriptor> FindMethod(this IZTypeMap map, Type groupType, string methodName)
        {
            Type kind = GetKind(groupType);
            if (map.ApiMethods.TryGetValue(kind, out var groups) && groups.TryGetValue(groupType, out var methods))
            {
                foreach (var pair in methods)
                {
                    if (pair.Value.Name == methodName)
                    {
                        return pair;
                    }
                }
            }
            throw new KeyNotFoundException($"{groupType.Name}.{methodName} is not in the type map");
        }

        /// <summary>The descriptor of a group's method by its field name.</summary>
        public static ZMethodDescriptor FindField(this IZTypeMap map, Type kind, Type groupType, string fieldName) =>
            map.ApiMethods.TryGetValue(kind, out var groups) && groups.TryGetValue(groupType, out var methods)
            && methods.TryGetValue(fieldName, out var method) ? method : null;

        /// <summary>The object descriptor of a CLR type, or null when the type is not in the map.</summary>
        public static ZObjectDescriptor GetObject(this IZTypeMap map, Type type)
        {
            Dictionary<Type, ZObjectDescriptor> index = ByType.GetValue(map, m =>
            {
                var d = new Dictionary<Type, ZObjectDescriptor>();
                foreach (ZObjectDescriptor o in m.ApiObjects.Values)
                {
                    if (o.Type != null)
                    {
                        d.TryAdd(o.Type, o);
                    }
                }
                return d;
            });
            lock (index)
            {
                return index.TryGetValue(type, out var found) ? found : null;
            }
        }

        /// <summary>The element type of a list type, or null when the type is not a list.</summary>
        public static Type GetElementType(Type type)
        {
            if (type == typeof(string) || type == typeof(byte[]) || IsDictionary(type))
            {
                return null;
            }
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            if (type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        /// <summary>Types sent as one JSON value: primitives, enums, strings, times, ids and bytes.</summary>
        public static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid) || type == typeof(byte[]);
        }

        public static bool IsDictionary(Type type) =>
            typeof(IDictionary).IsAssignableFrom(type)
            || type.IsGenericType && type.GetInterfaces().Concat(new[] { type })
                .Any(i => i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(IDictionary<,>)
                    || i.GetGenericTypeDefinition() == typeof(IReadOnlyDictionary<,>)));

        /// <summary>
        /// The object descriptor behind a property type (unwrapping lists and nullables), or null for
        /// scalars and enums.
        /// </summary>
        public static ZObjectDescriptor GetObjectOf(this IZTypeMap map, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            Type element = GetElementType(t);
            if (element != null)
            {
                return map.GetObjectOf(element);
            }
            if (IsScalar(t) || IsDictionary(t))
            {
                return null;
            }
            ZObjectDescriptor o = map.GetObject(t);
            return o == null || o.IsScalar ? null : o;
        }

        /// <summary>The GraphQL type of a value type, "!" marking a value that may not be null.</summary>
        public static string GetGraphType(this IZTypeMap map, Type type, bool input, bool nullable)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                type = underlying;
                nullable = true;
            }
            string mark = nullable ? "" : "!";
            Type element = GetElementType(type);
            if (element != null)
            {
                bool elementNullable = !element.IsValueType || Nullable.GetUnderlyingType(element) != null;
                return "[" + map.GetGraphType(element, input, elementNullable) + "]" + mark;
            }
            return GetGraphName(map, type, input) + mark;
        }

        private static string GetGraphName(IZTypeMap map, Type type, bool input)
        {
            if (type == typeof(string) || type == typeof(char) || type == typeof(Guid))
            {
                return "String";
            }
            if (type == typeof(bool))
            {
                return "Boolean";
            }
            if (type == typeof(int) || type == typeof(short) || type == typeof(ushort) || type == typeof(byte) || type == typeof(sbyte))
            {
                return "Int";
            }
            if (type == typeof(double) || type == typeof(float))
            {
                return "Float";
            }
            if (type == typeof(long))
            {
                return "Long";
            }
            ZObjectDescriptor o = map.GetObject(type);
            if (o != null)
            {
                return input && !o.IsScalar ? o.InputName : o.Name;
            }
            return IsDictionary(type) ? "Any" : type.Name;
        }
    }
}
