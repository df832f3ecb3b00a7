/*
 * Describes members of AmazonProduct to the API type map, with one descriptor class per member.
 * Each property descriptor passes the member's name, its camel-case form and its CLR type to the
 * base ZPropertyDescriptor, sets flags in its constructor, and overrides GetValue (and SetValue
 * when writable) to read or write that member on an AmazonProduct instance. Two method descriptors
 * expose GetLocales and GetUsedByPageIds as parameterless queries whose Invoke forwards to the
 * instance. All of these descriptors take the same IZTypeMap in their constructors, and every
 * accessor casts its object argument to AmazonProduct first.
 */
using Veldetro.Core.WebPages.Products;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using System;

namespace Veldetro.Core.Types.Objects {
    /// <summary>
    /// Descriptor for the ProductUses list of WebPageProduct; it has no default value and an empty
    /// directive set.
    /// </summary>
    public class AmazonProductObjectDescriptor_ProductUses_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_ProductUses_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ProductUses",
            "productUses",
            typeof(List<WebPageProduct>), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            // Input-ignored and output-ignored are both set, yet the property stays settable, so
            // SetValue below can still be used.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            // Names "Product" as the child-side property for this list and gives the relation
            // ApiDeleteBehavior.Restrict.
            ChildPropertyName = "Product";
            ChildDeleteBehavior = ApiDeleteBehavior.Restrict;
        }
        /// <summary>
        /// The `as` cast yields null for any object that is not an AmazonProduct, and the `??` then
        /// throws a NullReferenceException naming the actual type. A null o also ends in a
        /// NullReferenceException, raised by the GetType call.
        /// </summary>
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).ProductUses;
        }
        /// <summary>
        /// The incoming value goes through RequireReference with the property name "ProductUses"
        /// before it is assigned, and the target is cast the same way as in GetValue.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).ProductUses = val.RequireReference<List<WebPageProduct>>("ProductUses");
        }
    }

    /// <summary>
    /// Descriptor for the inherited KeyId string, and the only property descriptor here that passes
    /// an extra trailing true to the base constructor.
    /// </summary>
    public class AmazonProductObjectDescriptor_KeyId_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "KeyId",
            "keyId",
            typeof(string), // propertyType
            null,
            new HashSet<String> { }, // directives
            null,
            true
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        /// <summary>
        /// Only GetValue is overridden, and IsSettable is never set, so this descriptor is
        /// read-only from this class.
        /// </summary>
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).KeyId;
        }
    }

    /// <summary>
    /// Read-only descriptor for the inherited ItemId string, built like KeyId except for the
    /// trailing base argument.
    /// </summary>
    public class AmazonProductObjectDescriptor_ItemId_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(
            typeMap,
            "ItemId",
            "itemId",
            typeof(string), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).ItemId;
        }
    }

    public class AmazonProductObjectDescriptor_Uuid_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Uuid",
            "uuid",
            typeof(string), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties and the EventTags descriptor that follows both carry the type
    /// Dictionary&lt;string, object&gt;, and both are inherited and read-only.
    /// </summary>
    public class AmazonProductObjectDescriptor_EventProperties_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
            typeMap,
            "EventProperties",
            "eventProperties",
            typeof(Dictionary<string, object>), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).EventProperties;
        }
    }

    public class AmazonProductObjectDescriptor_EventTags_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
            typeMap,
            "EventTags",
            "eventTags",
            typeof(Dictionary<string, object>), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).EventTags;
        }
    }

    /// <summary>
    /// Descriptor for the inherited IZLogger exposed as Log, hidden from input and output, with a
    /// getter only.
    /// </summary>
    public class AmazonProductObjectDescriptor_Log_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Log",
            "log",
            typeof(IZLogger), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).Log;
        }
    }

    /// <summary>
    /// Context is the one inherited property here that is also marked settable.
    /// </summary>
    public class AmazonProductObjectDescriptor_Context_Property: ZPropertyDescriptor {
        public AmazonProductObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
            typeMap,
            "Context",
            "context",
            typeof(IZContext), // propertyType
            null,
            new HashSet<String> { }, // directives
            null
        ) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).Context;
        }
        /// <summary>
        /// The value is passed through RequireReference with the name "Context" and then stored on
        /// the AmazonProduct.
        /// </summary>
        public override void SetValue(object o, object val){
            (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).Context = val.RequireReference<IZContext>("Context");
        }
    }

    /// <summary>
    /// A query method descriptor with an empty parameter list and a return type of
    /// AmazonProductLocale[]. Its directive set holds one null entry rather than being empty, and
    /// its auth argument is null.
    /// </summary>
    public class AmazonProductObjectDescriptor_GetLocales_Method: ZMethodDescriptor {
        public AmazonProductObjectDescriptor_GetLocales_Method(IZTypeMap typeMap) : base(
            typeMap,
            "GetLocales",
            ApiExecutionType.Query,
            new List<ZParameterDescriptor> { 
            }, // params
            typeof(AmazonProductLocale[]), /* type */
            new HashSet<String> { null }, // directives
            null // auth
        ) {
            
        }
        /// <summary>
        /// The context and args are not used; the call goes straight to AmazonProduct.GetLocales on
        /// the cast instance.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).GetLocales();
        }
    }

    /// <summary>
    /// Same pattern as GetLocales, declaring a List&lt;string&gt; result for GetUsedByPageIds.
    /// </summary>
    public class AmazonProductObjectDescriptor_GetUsedByPageIds_Method: ZMethodDescriptor {
        public AmazonProductObjectDescriptor_GetUsedByPageIds_Method(IZTypeMap typeMap) : base(
            typeMap,
            "GetUsedByPageIds",
            ApiExecutionType.Query,
            new List<ZParameterDescriptor> { 
            }, // params
            typeof(List<string>), /* type */
            new HashSet<String> { null }, // directives
            null // auth
        ) {
            
        }
        public override object Invoke(IZContext context, object o, params object[] args){
            return (o as AmazonProduct ?? throw new NullReferenceException($"{o.GetType()} is not a AmazonProduct")).GetUsedByPageIds();
        }
    }

    
}
