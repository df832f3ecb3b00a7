using System;
using System.Collections.Generic;
using System.Linq;

namespace IZ.Core.Api.Types
{
    /// <summary>
    /// An API type: an object with its properties and computed fields, or a scalar (an enum or a
    /// built-in value type) sent as one value. The name is used for output, the input name when
    /// the type is sent as an argument.
    /// </summary>
    public abstract class ZObjectDescriptor : ZTypeDescriptor
    {
        private readonly List<ZPropertyDescriptor> _loaded = new List<ZPropertyDescriptor>();
        private List<ZPropertyDescriptor> _ordered;

        public string InputName { get; }

        public Type Type { get; }

        public bool IsInterface { get; }

        public bool IsScalar { get; }

        /// <summary>Tells apart types that share a base, as the packets of a channel do.</summary>
        public byte TypeCode { get; }

        public Dictionary<string, ZPropertyDescriptor> Properties { get; } = new Dictionary<string, ZPropertyDescriptor>();

        public Dictionary<string, ZMethodDescriptor> Methods { get; } = new Dictionary<string, ZMethodDescriptor>();

        public List<ZirPropertyRelation> Relations { get; } = new List<ZirPropertyRelation>();

        /// <summary>The property whose value names the concrete type of a polymorphic object.</summary>
        public string PolymorphicDiscriminatorName { get; protected set; }

        public List<Type> PolymorphicTypes { get; protected set; }

        protected ZObjectDescriptor(IZTypeMap typeMap, string name, string inputName, Type type,
            bool isInterface = false, bool isScalar = false, byte typeCode = 0) : base(typeMap, name)
        {
            InputName = inputName ?? name;
            Type = type;
            IsInterface = isInterface;
            IsScalar = isScalar;
            TypeCode = typeCode;
        }

        /// <summary>Properties by Order, then in the order they were loaded.</summary>
        public IReadOnlyList<ZPropertyDescriptor> OrderedProperties =>
            _ordered ??= _loaded.Select((p, i) => (p, i)).OrderBy(x => x.p.Order).ThenBy(x => x.i).Select(x => x.p).ToList();

        public bool IsPolymorphic => PolymorphicDiscriminatorName != null && PolymorphicTypes != null && PolymorphicTypes.Count > 0;

        protected void LoadProperty(ZPropertyDescriptor property)
        {
            Properties[property.Name] = property;
            _loaded.RemoveAll(p => p.Name == property.Name);
            _loaded.Add(property);
            _ordered = null;
        }

        protected void LoadMethod(ZMethodDescriptor method)
        {
            Methods[method.Name] = method;
        }

        protected void LoadPropertyRelation(ZirPropertyRelation relation)
        {
            Relations.Add(relation);
        }

        public ZPropertyDescriptor GetProperty(string name) => Properties.TryGetValue(name, out var p) ? p : null;

        /// <summary>The property sent on the wire under the given field name.</summary>
        public ZPropertyDescriptor GetPropertyBySelectionName(string selectionName) =>
            _loaded.FirstOrDefault(p => p.SelectionName == selectionName);

        /// <summary>
        /// The field method that computes a property: its Get method without parameters (GetStats
        /// for Stats), else null.
        /// </summary>
        public ZMethodDescriptor GetResolver(ZPropertyDescriptor property) =>
            Methods.TryGetValue("Get" + property.Name, out ZMethodDescriptor method) && method.Parameters.Count == 0 ? method : null;

        public virtual bool ObjectsEqual(object o1, object o2) => Equals(o1, o2);

        /// <summary>A new, empty instance of the type, or of the named subtype of a polymorphic type.</summary>
        public object CreateInstance(string discriminator = null)
        {
            Type type = Type;
            if (discriminator != null && IsPolymorphic)
            {
                type = PolymorphicTypes.FirstOrDefault(t => t.Name == discriminator) ?? Type;
            }
            return Activator.CreateInstance(type, true);
        }
    }
}
