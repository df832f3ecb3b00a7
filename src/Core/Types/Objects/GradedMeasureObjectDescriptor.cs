/*
 * Exposes single members of a GradedMeasure to the IZ type map, with one ZPropertyDescriptor
 * subclass per member. Each constructor passes the base the member name, its camel-cased form, the
 * CLR type and its default, an empty string set, no IApiAuthorize and a boolean, then switches on
 * descriptor flags; every class here sets IsInherited. GetValue casts the incoming object to
 * GradedMeasure and reads the member. Only Id and Context override SetValue, which casts the
 * target the same way and passes the new value through ZTypeDescriptor.RequireReference along with
 * the member name.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Id is the only member in this group that is settable without being marked input- or
    /// output-ignored.
    /// </summary>
    public class GradedMeasureObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap,
            "Id",
            "id",
            typeof(string),
            default(string),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        /// <summary>
        /// The as-cast yields null for an object of any other type, so the ?? throws a
        /// NullReferenceException naming that type. A null o also ends in a NullReferenceException,
        /// raised by o.GetType() while the message is built.
        /// </summary>
        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).Id;;
        }

        /// <summary>
        /// The target is cast and checked before RequireReference runs, because C# evaluates the
        /// receiver of an assignment before its right-hand side. A wrong target type therefore
        /// fails first, even when val is also unacceptable.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).Id = ZTypeDescriptor.RequireReference<String>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId is the only descriptor in this group that passes true as the last base argument. It
    /// has no SetValue override, so it is read-only through this descriptor, and it is ignored on
    /// both input and output.
    /// </summary>
    public class GradedMeasureObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap,
            "KeyId",
            "keyId",
            typeof(string),
            default(string),
            new HashSet<string>(),
            default(IApiAuthorize),
            true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).KeyId;;
        }
    }

    /// <summary>
    /// ItemId, Uuid, EventProperties, EventTags and Log below share one shape: read-only through
    /// their descriptor, ignored on input and output, and inherited.
    /// </summary>
    public class GradedMeasureObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap,
            "ItemId",
            "itemId",
            typeof(string),
            default(string),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).ItemId;;
        }
    }

    public class GradedMeasureObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap,
            "Uuid",
            "uuid",
            typeof(string),
            default(string),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).Uuid;;
        }
    }

    /// <summary>
    /// EventProperties and EventTags are declared with typeof(Dictionary&lt;String, Object&gt;) and
    /// a null default, and GetValue hands back the member getter's result directly.
    /// </summary>
    public class GradedMeasureObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap,
            "EventProperties",
            "eventProperties",
            typeof(Dictionary<String, Object>),
            default(Dictionary<String, Object>),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).EventProperties;;
        }
    }

    public class GradedMeasureObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap,
            "EventTags",
            "eventTags",
            typeof(Dictionary<String, Object>),
            default(Dictionary<String, Object>),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).EventTags;;
        }
    }

    /// <summary>
    /// Log is typed IZLogger and is read-only and ignored on both sides, so this descriptor offers
    /// only GetValue for it.
    /// </summary>
    public class GradedMeasureObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap,
            "Log",
            "log",
            typeof(IZLogger),
            default(IZLogger),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).Log;;
        }
    }

    /// <summary>
    /// Context is ignored on input and output yet settable, so this descriptor's only way to write
    /// it is SetValue.
    /// </summary>
    public class GradedMeasureObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public GradedMeasureObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap,
            "Context",
            "context",
            typeof(IZContext),
            default(IZContext),
            new HashSet<string>(),
            default(IApiAuthorize),
            false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override Object GetValue(Object o)
        {
            return ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).Context;
        }

        /// <summary>
        /// As in the Id setter, the target cast runs before RequireReference&lt;IZContext&gt; sees
        /// val, and the name "Context" is passed with it.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            ((o as GradedMeasure) ?? throw new NullReferenceException(String.Format("{0} is not a GradedMeasure", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
