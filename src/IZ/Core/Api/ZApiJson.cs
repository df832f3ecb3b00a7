/*
 * Converts API arguments and results between CLR objects and JSON through a type map's
 * descriptors. Writing turns a value into a plain tree (ToInput for arguments, ToOutput for the
 * selected result fields), which Serialize then writes. Reading starts at FromJson, which hands
 * each JsonElement to the scalar, dictionary, list, map-object or outside-the-map reader, and
 * those call FromJson again for nested values. Objects the map describes are built and read
 * through their descriptors' GetValue and SetValue; everything else falls back to System.Text.Json
 * with the shared Options. A "__typename" field carries the concrete type of polymorphic objects
 * in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;

namespace IZ.Core.Api
{
    /// <summary>
    /// Moves API values to and from JSON through the descriptors of a type map: arguments and
    /// results are written with GetValue as plain trees (dictionaries keyed by field name, lists,
    /// scalars) and read back with SetValue. Client and server share it.
    /// </summary>
    public static class ZApiJson
    {
        public const string TypeNameField = "__typename";

        /// <summary>
        /// Named floating-point literals let NaN and Infinity round-trip as the strings "NaN",
        /// "Infinity" and "-Infinity" instead of failing to serialize.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new System.Text.Json.Serialization.Metadata.DefaultJsonTypeInfoResolver { Modifiers = { IZ.Core.Json.ZJson.LeaveDiscriminatorToMetadata } },
        };

        /// <summary>A value sent as an argument: every property not ignored on input.</summary>
        public static object ToInput(IZTypeMap map, object value)
        {
            // Null and scalars end the recursion here and take their wire form from ToScalar.
            if (value == null || ZTypeMaps.IsScalar(value.GetType()))
            {
                return ToScalar(value);
            }
            Type type = value.GetType();
            if (value is IDictionary dictionary)
            {
                // Dictionary keys become strings and each value is converted recursively as input.
                return ToMap(dictionary, v => ToInput(map, v));
            }
            // GetElementType returns null for strings, byte arrays and dictionaries, so only real
            // lists are converted element by element.
            if (ZTypeMaps.GetElementType(type) != null)
            {
                return ((IEnumerable)value).Cast<object>().Select(v => ToInput(map, v)).ToList();
            }
            ZObjectDescriptor o = map.GetObject(type);
            if (o == null)
            {
                // A type the map does not describe is serialized by System.Text.Json and turned
                // back into a plain tree, so the result is still made of dictionaries, lists and
                // scalars.
                return ToPlain(JsonSerializer.SerializeToElement(value, type, Options));
            }
            var fields = new Dictionary<string, object>(StringComparer.Ordinal);
            // Properties follow the descriptor's order, and null values are left out rather than
            // written as JSON null.
            foreach (ZPropertyDescriptor p in o.OrderedProperties)
            {
                if (p.IsInputIgnored)
                {
                    continue;
                }
                object v = p.GetValue(value);
                if (v != null)
                {
                    fields[p.SelectionName] = ToInput(map, v);
                }
            }
            // A subtype whose polymorphic base is outside the map is tagged with its descriptor
            // name under "__typename". FromJson uses that tag to pick the subtype when the
            // declared type has no descriptor.
            if (HasBaseOutsideMap(map, type))
            {
                fields[TypeNameField] = o.Name;
            }
            return fields;
        }

        /// <summary>
        /// Whether a type of the map belongs to a polymorphic family whose base is not in the map
        /// (a part's tempo and key changes): its objects carry their type name, read back by it.
        /// </summary>
        private static bool HasBaseOutsideMap(IZTypeMap map, Type type)
        {
            // Only the nearest ancestor that declares JsonPolymorphicAttribute itself (inherit
            // false) decides. A type with no such ancestor is not tagged.
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.GetCustomAttribute<JsonPolymorphicAttribute>(false) != null)
                {
                    return map.GetObject(t) == null;
                }
            }
            return false;
        }

        /// <summary>A result as a plain tree holding the fields of the selection.</summary>
        public static object ToOutput(IZTypeMap map, object value, GraphSelection selection)
        {
            if (value == null || ZTypeMaps.IsScalar(value.GetType()))
            {
                return ToScalar(value);
            }
            if (value is IDictionary dictionary)
            {
                // Dictionary values carry no selection, so any objects among them are written as
                // full input trees.
                return ToMap(dictionary, v => ToOutput(map, v, null));
            }
            if (ZTypeMaps.GetElementType(value.GetType()) != null)
            {
                // Every element shares the list's selection.
                return ((IEnumerable)value).Cast<object>().Select(v => ToOutput(map, v, selection)).ToList();
            }
            if (selection == null)
            {
                // Without a selection, an object is written with all of its input properties.
                return ToInput(map, value);
            }
            var fields = new Dictionary<string, object>(StringComparer.Ordinal);
            // For returns the part of the selection that applies to the value's concrete type, or
            // null. Its fields are appended after the base fields, and a key written twice keeps
            // the later value.
            GraphSelection subtype = selection.For(value.GetType());
            if (selection.Object.IsPolymorphic)
            {
                // The name comes from the subtype selection if there is one, else from the value's
                // own descriptor, else from the selected object. This lets a reader tell which
                // derived object sits in a field declared with the base type.
                fields[TypeNameField] = (subtype?.Object ?? map.GetObject(value.GetType()) ?? selection.Object).Name;
            }
            foreach (GraphField f in subtype == null ? selection.Fields : selection.Fields.Concat(subtype.Fields))
            {
                // The catching GetValue is used, so a getter that fails yields null for that one
                // field instead of failing the whole result.
                fields[f.Property.SelectionName] = ToOutput(map, GetValue(f.Property, value), f.Selection);
            }
            return fields;
        }

        /// <summary>A computed property whose data is not loaded (its getter throws) is written as null.</summary>
        private static object GetValue(ZPropertyDescriptor property, object o)
        {
            // Any exception from the getter, not only missing data, is swallowed and turned into
            // null.
            try
            {
                return property.GetValue(o);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string Serialize(object plain) => JsonSerializer.Serialize(plain, Options);

        /// <summary>
        /// Reads a JSON value as the given type. Objects in the type map are made through their
        /// descriptors: each field present is set with SetValue, a null field keeps the default, the
        /// context is attached, and a polymorphic object becomes the subtype its discriminator names.
        /// </summary>
        public static object FromJson(IZTypeMap map, JsonElement json, Type type, IZContext context, bool input = false)
        {
            // Undefined covers a default(JsonElement), such as a property that was never set.
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return null;
            }
            // A Nullable<T> is read as its T; the null case was already handled above.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(object))
            {
                // A target of type object keeps the JSON as a plain tree.
                return ToPlain(json);
            }
            if (ZTypeMaps.IsScalar(type))
            {
                return ReadScalar(json, type);
            }
            if (ZTypeMaps.IsDictionary(type))
            {
                return ReadDictionary(map, json, type, context, input);
            }
            Type element = ZTypeMaps.GetElementType(type);
            if (element != null)
            {
                return ReadList(map, json, type, element, context, input);
            }
            ZObjectDescriptor o = map.GetObject(type);
            // When the declared type has no descriptor, a "__typename" that names a map object
            // whose CLR type is assignable to the declared type selects that subtype. This way a
            // field declared as an unmapped base class is still read as the mapped subclass that
            // ToInput tagged.
            if (o == null && json.ValueKind == JsonValueKind.Object && json.TryGetProperty(TypeNameField, out JsonElement named)
                && named.ValueKind == JsonValueKind.String && map.ApiObjects.TryGetValue(named.GetString(), out ZObjectDescriptor subtype)
                && subtype.Type != null && type.IsAssignableFrom(subtype.Type))
            {
                o = subtype;
            }
            if (o == null)
            {
                // Types outside the map go to ReadOutside. So does a typename that names an
                // unknown type or one not assignable to the declared type.
                return ReadOutside(map, json, type, context, input);
            }
            return ReadObject(map, json, o, context, input);
        }

        /// <summary>
        /// A value of a type outside the map, read by System.Text.Json; an object of a class it
        /// cannot make (no parameterless constructor) goes through the public constructor whose
        /// parameters its fields name most.
        /// </summary>
        private static object ReadOutside(IZTypeMap map, JsonElement json, Type type, IZContext context, bool input)
        {
            // Non-objects, value types and classes with a public parameterless constructor are
            // left entirely to System.Text.Json.
            if (json.ValueKind != JsonValueKind.Object || type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null)
            {
                return json.Deserialize(type, Options);
            }
            // Keys ignore case so that a JSON field "Name" matches a constructor parameter "name".
            var fields = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
            foreach (JsonProperty field in json.EnumerateObject())
            {
                fields[field.Name] = field.Value;
            }
            // A constructor qualifies only if a field exists for each of its non-optional
            // parameters, and the one that uses the most fields wins; ties keep the order
            // GetConstructors returns. With fields {id, name}, a constructor (id, name) scores 2
            // and beats (id), which scores 1. A constructor needing a missing required parameter
            // is skipped.
            ConstructorInfo best = type.GetConstructors()
                .Where(c => c.GetParameters().All(p => fields.ContainsKey(p.Name) || p.IsOptional))
                .OrderByDescending(c => c.GetParameters().Count(p => fields.ContainsKey(p.Name)))
                .FirstOrDefault();
            if (best == null)
            {
                // When no constructor qualifies, System.Text.Json is still tried and raises its
                // own error.
                return json.Deserialize(type, Options);
            }
            // Each matched argument is read recursively as its parameter's type. An absent
            // optional parameter receives its declared default.
            object[] args = best.GetParameters()
                .Select(p => fields.TryGetValue(p.Name, out JsonElement v) ? FromJson(map, v, p.ParameterType, context, input) : p.DefaultValue)
                .ToArray();
            return best.Invoke(args);
        }

        /// <summary>
        /// A null read yields default(T), for example 0 for int.
        /// </summary>
        public static T FromJson<T>(IZTypeMap map, JsonElement json, IZContext context) =>
            (T)(FromJson(map, json, typeof(T), context) ?? default(T));

        private static object ReadObject(IZTypeMap map, JsonElement json, ZObjectDescriptor o, IZContext context, bool input)
        {
            // A map object must arrive as a JSON object; arrays and scalars are refused.
            if (json.ValueKind != JsonValueKind.Object)
            {
                throw new FormatException($"{o.Name} expects an object, not {json.ValueKind}");
            }
            // The discriminator chooses the concrete class before any field is read.
            object instance = CreateInstance(o.Type, ReadDiscriminator(o, json), o, context);
            // Properties are looked up on the descriptor of the class actually created, falling
            // back to the declared one, so fields that exist only on the subtype can be set.
            ZObjectDescriptor d = map.GetObject(instance.GetType()) ?? o;
            ZPropertyDescriptor contextProperty = d.GetProperty("Context");
            // The context is set before any field, and only when a settable Context property
            // exists.
            if (context != null && contextProperty != null && contextProperty.IsSettable)
            {
                contextProperty.SetValue(instance, context);
            }
            // After all fields are set, an instance that is a TransientObject receives
            // OnDeserialized with the context.
            foreach (JsonProperty field in json.EnumerateObject())
            {
                // Fields are matched by selection name. A field is skipped when its name is
                // unknown, its property is read-only, the property is ignored in the current
                // direction (input or output), or its value is a JSON null; such properties keep
                // whatever the constructor set.
                ZPropertyDescriptor p = d.GetPropertyBySelectionName(field.Name);
                if (p == null || !p.IsSettable || (input ? p.IsInputIgnored : p.IsOutputIgnored)
                    || field.Value.ValueKind == JsonValueKind.Null)
                {
                    continue;
                }
                // Nested values recurse with the same context and the same direction flag.
                p.SetValue(instance, FromJson(map, field.Value, p.ValueType, context, input));
            }
            (instance as TransientObject)?.OnDeserialized(context);
            return instance;
        }

        private static string ReadDiscriminator(ZObjectDescriptor o, JsonElement json)
        {
            if (!o.IsPolymorphic)
            {
                return null;
            }
            // The discriminator property's own field is tried first, then "__typename". A
            // non-string value in either field counts as absent.
            string field = o.GetProperty(o.PolymorphicDiscriminatorName)?.SelectionName;
            if (field != null && json.TryGetProperty(field, out JsonElement d) && d.ValueKind == JsonValueKind.String)
            {
                return d.GetString();
            }
            return json.TryGetProperty(TypeNameField, out JsonElement t) && t.ValueKind == JsonValueKind.String
                ? t.GetString() : null;
        }

        private static object CreateInstance(Type declared, string discriminator, ZObjectDescriptor o, IZContext context)
        {
            Type type = declared;
            if (discriminator != null)
            {
                // The discriminator is matched against the CLR class names of the polymorphic
                // types. An unknown name falls back to the declared type, which then fails below
                // if it is abstract.
                type = o.PolymorphicTypes.FirstOrDefault(t => t.Name == discriminator) ?? declared;
            }
            if (type.IsAbstract)
            {
                throw new FormatException($"{o.Name} needs its discriminator to make a concrete object");
            }
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // A parameterless constructor of any visibility is tried first.
            ConstructorInfo empty = type.GetConstructor(all, null, Type.EmptyTypes, null);
            if (empty != null)
            {
                return empty.Invoke(null);
            }
            // Otherwise the first constructor is used whose first parameter can hold an IZContext
            // and whose other parameters are all optional. The context fills the first parameter
            // and the optional ones get their defaults.
            ConstructorInfo withContext = type.GetConstructors(all).FirstOrDefault(c =>
                c.GetParameters().Length >= 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(typeof(IZContext))
                && c.GetParameters().Skip(1).All(p => p.IsOptional));
            if (withContext != null)
            {
                object[] args = withContext.GetParameters().Select(p => p.IsOptional ? p.DefaultValue : context).ToArray();
                return withContext.Invoke(args);
            }
            throw new MissingMethodException($"{type.Name} has no constructor an API read can call");
        }

        private static object ReadList(IZTypeMap map, JsonElement json, Type type, Type element, IZContext context, bool input)
        {
            // All elements are read first and then copied into the target shape.
            var items = new List<object>();
            foreach (JsonElement item in json.EnumerateArray())
            {
                items.Add(FromJson(map, item, element, context, input));
            }
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            // An interface target such as IReadOnlyList<T> becomes a List<T>. A concrete type is
            // created with its parameterless constructor and filled through its Add(element)
            // method.
            Type target = type.IsInterface ? typeof(List<>).MakeGenericType(element) : type;
            object list = Activator.CreateInstance(target);
            MethodInfo add = target.GetMethod("Add", new[] { element });
            foreach (object item in items)
            {
                add.Invoke(list, new[] { item });
            }
            return list;
        }

        private static object ReadDictionary(IZTypeMap map, JsonElement json, Type type, IZContext context, bool input)
        {
            // The last generic argument is taken as the value type, and the keys are always the
            // JSON property names. A non-generic dictionary holds object values, which are read as
            // plain trees.
            Type valueType = type.IsGenericType ? type.GetGenericArguments().Last() : typeof(object);
            Type target = type.IsInterface ? typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType) : type;
            var dictionary = (IDictionary)Activator.CreateInstance(target);
            foreach (JsonProperty field in json.EnumerateObject())
            {
                dictionary[field.Name] = FromJson(map, field.Value, valueType, context, input);
            }
            return dictionary;
        }

        /// <summary>
        /// Inverse of ReadScalar: enums go out by name, DateTime and DateTimeOffset in round-trip
        /// "o" form, TimeSpan in constant "c" form, Guid and char as strings, and byte arrays as
        /// base64. Numbers, booleans and strings pass through unchanged.
        /// </summary>
        private static object ToScalar(object value) => value switch
        {
            null => null,
            Enum e => e.ToString(),
            DateTime d => d.ToString("o", CultureInfo.InvariantCulture),
            DateTimeOffset d => d.ToString("o", CultureInfo.InvariantCulture),
            TimeSpan t => t.ToString("c", CultureInfo.InvariantCulture),
            Guid g => g.ToString(),
            char c => c.ToString(),
            byte[] b => Convert.ToBase64String(b),
            _ => value,
        };

        private static object ReadScalar(JsonElement json, Type type)
        {
            if (type == typeof(string))
            {
                // A non-string JSON value read into a string keeps its raw text, so 42 becomes
                // "42".
                return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
            }
            if (type.IsEnum)
            {
                // Enums accept either a number or a name matched without regard to case.
                return json.ValueKind == JsonValueKind.Number
                    ? Enum.ToObject(type, json.GetInt64())
                    : Enum.Parse(type, json.GetString(), true);
            }
            if (type == typeof(bool))
            {
                // A boolean sent as the string "true" or "false" is accepted as well as a JSON
                // boolean.
                return json.ValueKind == JsonValueKind.String ? bool.Parse(json.GetString()) : json.GetBoolean();
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(json.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            if (type == typeof(DateTimeOffset))
            {
                return DateTimeOffset.Parse(json.GetString(), CultureInfo.InvariantCulture);
            }
            if (type == typeof(TimeSpan))
            {
                return TimeSpan.Parse(json.GetString(), CultureInfo.InvariantCulture);
            }
            if (type == typeof(Guid))
            {
                return Guid.Parse(json.GetString());
            }
            if (type == typeof(byte[]))
            {
                return json.GetBytesFromBase64();
            }
            if (type == typeof(char))
            {
                return json.GetString()[0];
            }
            // Any other type sent as a string, for example "12" for an int, is converted with the
            // invariant culture.
            if (json.ValueKind == JsonValueKind.String)
            {
                return Convert.ChangeType(json.GetString(), type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(decimal))
            {
                return json.GetDecimal();
            }
            if (type == typeof(double) || type == typeof(float))
            {
                return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
            }
            // Integers are read as Int64 first, and as UInt64 when the value is above
            // long.MaxValue. The result is then converted to the target type, which throws on
            // overflow, for example 300 into a byte.
            return json.TryGetInt64(out long l)
                ? Convert.ChangeType(l, type, CultureInfo.InvariantCulture)
                : Convert.ChangeType(json.GetUInt64(), type, CultureInfo.InvariantCulture);
        }

        private static Dictionary<string, object> ToMap(IDictionary dictionary, Func<object, object> convert)
        {
            var map = new Dictionary<string, object>(StringComparer.Ordinal);
            foreach (DictionaryEntry entry in dictionary)
            {
                // Keys become invariant-culture strings, so an int key 1 becomes "1". Two keys
                // with the same text keep the later value.
                map[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = convert(entry.Value);
            }
            return map;
        }

        /// <summary>A JSON value as dictionaries, lists, strings, numbers and booleans.</summary>
        public static object ToPlain(JsonElement json)
        {
            switch (json.ValueKind)
            {
                case JsonValueKind.Object:
                    var map = new Dictionary<string, object>(StringComparer.Ordinal);
                    foreach (JsonProperty p in json.EnumerateObject())
                    {
                        map[p.Name] = ToPlain(p.Value);
                    }
                    return map;
                case JsonValueKind.Array:
                    return json.EnumerateArray().Select(ToPlain).ToList();
                case JsonValueKind.String:
                    return json.GetString();
                case JsonValueKind.Number:
                    // Integral numbers become long and all others double: 3 gives 3L, while 3.5
                    // and 1e30 give doubles.
                    return json.TryGetInt64(out long l) ? l : json.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    // Null and Undefined become null.
                    return null;
            }
        }
    }
}
