using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace IZ.Core.Data
{
    /// <summary>
    /// What the store reads off a model type: its id, its plain values and its navigation
    /// properties, found by the conventions the models follow (a reference <c>Nav</c> has its key in
    /// <c>NavId</c>; a child in a list points back at its parent through a property of the parent's
    /// type and that property's <c>Id</c>).
    /// </summary>
    public static class ZDataModels
    {
        private static readonly ConcurrentDictionary<Type, PropertyInfo> Ids = new();
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> Values = new();
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> Navigations = new();
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> Keys = new();
        private static readonly ConcurrentDictionary<Type, MethodInfo> SavingHooks = new();

        public static PropertyInfo IdProperty(Type type) => Ids.GetOrAdd(type, t =>
        {
            for (var at = t; at != null; at = at.BaseType)
            {
                var id = at.GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (id != null && id.GetIndexParameters().Length == 0) return id;
            }
            return null;
        });

        public static object IdOf(object model) => model == null ? null : IdProperty(model.GetType())?.GetValue(model);

        /// <summary>
        /// The key a model is stored under: the columns its <see cref="ApiKeyAttribute"/> names (a
        /// part "P1" of one score is not the "P1" of another); else its string id; else, for numeric
        /// ids, which new models have not been given yet, the model itself.
        /// </summary>
        public static object KeyOf(object model)
        {
            var columns = KeyProperties(model.GetType());
            if (columns == null) return model;
            if (columns.Length == 1) return columns[0].GetValue(model) as string ?? (object)model;
            return JoinKey(columns.Select(c => c.GetValue(model)));
        }

        public static PropertyInfo[] KeyProperties(Type type) => Keys.GetOrAdd(type, t =>
        {
            var declared = t.GetCustomAttribute<ApiKeyAttribute>(true);
            if (declared != null)
                return declared.Columns.Select(c => t.GetProperty(c, BindingFlags.Public | BindingFlags.Instance)).Where(p => p != null).ToArray();
            return IdProperty(t)?.PropertyType == typeof(string) ? new[] { IdProperty(t) } : null;
        });

        public static bool IsModel(Type type) =>
            type != null && type.IsClass && typeof(TransientObject).IsAssignableFrom(type) && IdProperty(type) != null;

        public static bool IsValueType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid);
        }

        /// <summary>
        /// The settable plain values of a model: the columns a save writes.
        /// </summary>
        public static PropertyInfo[] ValueProperties(Type type) => Values.GetOrAdd(type, t => t
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && p.GetMethod.IsPublic && p.SetMethod.IsPublic && IsValueType(p.PropertyType)
                && p.GetCustomAttribute<NotMappedAttribute>() == null)
            .GroupBy(p => p.Name).Select(g => g.First())
            .ToArray());

        public static PropertyInfo[] NavigationProperties(Type type) => Navigations.GetOrAdd(type, t => t
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetMethod.IsPublic
                && p.GetCustomAttribute<NotMappedAttribute>() == null
                && (p.CanWrite && IsModel(p.PropertyType) || ChildType(p.PropertyType) != null && (p.CanWrite || IsStored(p))))
            .GroupBy(p => p.Name).Select(g => g.First())
            .ToArray());

        /// <summary>
        /// Whether a get-only property keeps its value (an auto-property) rather than computing it.
        /// </summary>
        private static bool IsStored(PropertyInfo property) =>
            property.DeclaringType?.GetField($"<{property.Name}>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance) != null;

        /// <summary>
        /// The model type held by a list property, or null when the type is not a list of models.
        /// </summary>
        public static Type ChildType(Type type)
        {
            var isList = typeof(IList).IsAssignableFrom(type) || type.IsInterface && type.IsGenericType
                && (type.GetGenericTypeDefinition() == typeof(IList<>) || type.GetGenericTypeDefinition() == typeof(ICollection<>));
            if (type == typeof(string) || !isList) return null;
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            var child = enumerable?.GetGenericArguments()[0];
            return IsModel(child) ? child : null;
        }

        /// <summary>
        /// The property on <paramref name="childType"/> that points back at its parent.
        /// </summary>
        public static PropertyInfo ParentProperty(Type childType, Type parentType) =>
            NavigationProperties(childType).FirstOrDefault(p => p.CanWrite && p.PropertyType.IsAssignableFrom(parentType)
                && ChildType(p.PropertyType) == null);

        /// <summary>
        /// The key column beside a reference navigation: <c>NavId</c>, settable and of the target's id type.
        /// </summary>
        public static PropertyInfo KeyProperty(Type ownerType, PropertyInfo navigation)
        {
            var key = ownerType.GetProperty(navigation.Name + "Id", BindingFlags.Public | BindingFlags.Instance);
            var targetId = IdProperty(navigation.PropertyType);
            if (key == null || targetId == null) return null;
            var keyType = Nullable.GetUnderlyingType(key.PropertyType) ?? key.PropertyType;
            return keyType == targetId.PropertyType ? key : null;
        }

        /// <summary>
        /// The columns on <paramref name="holder"/> that hold the key of what <paramref name="navigation"/>
        /// points at (the navigation's name followed by each key column of the target, e.g.
        /// <c>ScorePartId</c> and <c>ScorePartScoreId</c>, or just <c>NavId</c>), with the target's key
        /// columns they match; null when the holder has none.
        /// </summary>
        public static (PropertyInfo[] Columns, PropertyInfo[] TargetKey)? ForeignKey(Type holder, PropertyInfo navigation)
        {
            var target = navigation.PropertyType;
            if (KeyProperties(target) is { Length: > 1 } targetKey)
            {
                var columns = targetKey.Select(k => holder.GetProperty(navigation.Name + k.Name, BindingFlags.Public | BindingFlags.Instance)).ToArray();
                if (columns.All(c => c != null)) return (columns, targetKey);
            }
            var single = KeyProperty(holder, navigation);
            return single == null ? null : (new[] { single }, new[] { IdProperty(target) });
        }

        public static string JoinKey(IEnumerable<object> values) =>
            string.Join("\u001f", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));

        public static PropertyInfo MemberOf(LambdaExpression lambda)
        {
            var body = lambda.Body;
            while (body is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.TypeAs } unary)
                body = unary.Operand;
            return (body as MemberExpression)?.Member as PropertyInfo
                ?? throw new ArgumentException($"Fetch expects a navigation property, not {lambda}");
        }

        /// <summary>
        /// Lets a model bring its derived columns up to date before it is written: through
        /// <see cref="IAutoUpdate"/>, or a public <c>OnSavingData(DataState)</c> of the same shape.
        /// </summary>
        public static void OnSaving(object model, DataState state)
        {
            if (model is IAutoUpdate update)
                update.OnSavingData(state);
            else
                SavingHooks.GetOrAdd(model.GetType(), t => t.GetMethod(nameof(IAutoUpdate.OnSavingData),
                    BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(DataState) }, null))?.Invoke(model, new object[] { state });
        }

        public static object[] Snapshot(object model)
        {
            var properties = ValueProperties(model.GetType());
            var values = new object[properties.Length];
            for (var i = 0; i < properties.Length; i++) values[i] = properties[i].GetValue(model);
            return values;
        }

        public static bool Differs(object model, object[] snapshot)
        {
            var properties = ValueProperties(model.GetType());
            for (var i = 0; i < properties.Length; i++)
                if (!Equals(properties[i].GetValue(model), snapshot[i])) return true;
            return false;
        }

        public static void Restore(object model, object[] snapshot)
        {
            var properties = ValueProperties(model.GetType());
            for (var i = 0; i < properties.Length; i++) properties[i].SetValue(model, snapshot[i]);
        }

        /// <summary>
        /// Copies the plain values of <paramref name="source"/> onto <paramref name="dest"/>, all but the id
        /// and those the source leaves at their default.
        /// </summary>
        public static void CopyValues(object source, object dest)
        {
            if (source == null || dest == null || ReferenceEquals(source, dest)) return;
            var destType = dest.GetType();
            foreach (var property in ValueProperties(source.GetType()))
            {
                if (property.Name == "Id" || !property.DeclaringType.IsAssignableFrom(destType)) continue;
                var value = property.GetValue(source);
                if (value == null || property.PropertyType.IsValueType && value.Equals(Activator.CreateInstance(property.PropertyType)))
                    continue;
                property.SetValue(dest, value);
            }
        }

        /// <summary>
        /// Copies a model onto another: its values as <see cref="CopyValues"/> does, and each child
        /// in its lists that the other's list has no child of the same id for.
        /// </summary>
        public static void CopyModel(object source, object dest)
        {
            if (source == null || dest == null || ReferenceEquals(source, dest)) return;
            CopyValues(source, dest);
            foreach (var navigation in NavigationProperties(source.GetType()))
            {
                if (ChildType(navigation.PropertyType) == null || !navigation.DeclaringType.IsInstanceOfType(dest)) continue;
                if (navigation.GetValue(source) is not IList children || children.Count == 0) continue;
                var list = navigation.GetValue(dest) as IList;
                if (list == null)
                {
                    if (!navigation.CanWrite) continue;
                    list = (IList)Activator.CreateInstance(children.GetType());
                    navigation.SetValue(dest, list);
                }
                var ids = list.Cast<object>().Select(IdOf).ToList();
                foreach (var child in children)
                    if (child != null && !ids.Contains(IdOf(child)))
                        list.Add(child);
            }
        }
    }
}
