using System;
using System.Collections.Generic;
using IZ.Core.Data.Attributes;

namespace IZ.Core.Api.Types
{
    /// <summary>
    /// One property of an API object: its C# name, its field name on the wire, its type and the
    /// result sets that select it. Generated subclasses read and write the property.
    /// </summary>
    public abstract class ZPropertyDescriptor : ZTypeDescriptor
    {
        /// <summary>The field name on the wire (camelCase).</summary>
        public string SelectionName { get; }

        public Type ValueType { get; }

        public object DefaultValue { get; }

        /// <summary>
        /// Result sets that select this property, a null entry meaning the default (unnamed) set.
        /// An empty set selects a scalar in every set and an object in none.
        /// </summary>
        public HashSet<string> SelectionSets { get; }

        public IApiAuthorize Authorize { get; }

        public bool Nullable { get; }

        public bool IsSettable { get; protected set; }

        public bool IsInherited { get; protected set; }

        public bool IsOutputIgnored { get; protected set; }

        public bool IsInputIgnored { get; protected set; }

        public bool IsObservable { get; protected set; }

        public int Order { get; protected set; }

        public string ChildPropertyName { get; protected set; }

        public ApiDeleteBehavior ChildDeleteBehavior { get; protected set; }

        public string MetricName { get; protected set; }

        protected ZPropertyDescriptor(IZTypeMap typeMap, string name, string selectionName, Type type,
            object defaultValue = null, HashSet<string> selectionSets = null, IApiAuthorize authorize = null,
            bool isNullable = false) : base(typeMap, name)
        {
            SelectionName = selectionName;
            ValueType = type;
            DefaultValue = defaultValue;
            SelectionSets = selectionSets ?? new HashSet<string>();
            Authorize = authorize;
            Nullable = isNullable;
        }

        public abstract object GetValue(object o);

        public virtual void SetValue(object o, object val)
        {
            throw new InvalidOperationException($"{Name} cannot be set");
        }

        /// <summary>
        /// True when a request for the given result set (null: the default set) selects this
        /// property, whose value is an object or a scalar.
        /// </summary>
        public bool IsSelectedBy(string resultSet, bool isObject) =>
            SelectionSets.Contains(resultSet) || !isObject && SelectionSets.Count == 0;
    }
}
