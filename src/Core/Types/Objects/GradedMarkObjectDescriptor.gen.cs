/*
 * Describes eight members of GradedMark to the type map as property descriptors. Each descriptor
 * pairs a Pascal-case name with a camel-case one and a CLR type, then reads the member through a
 * checked cast of the untyped object it is handed. All eight are flagged inherited, and every one
 * except Id is also flagged ignored for both input and output. Only Id and Context override
 * SetValue, and those two are also the only ones flagged settable, so the flag and the setter stay
 * in step.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Of the descriptors in this file, Id is the only one left without the input- and
    /// output-ignored flags. Besides Context, it is also the only writable one.
    /// </summary>
    public class GradedMarkObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The names, the type and the trailing false are passed to the base as given. This
        /// constructor adds only the settable and inherited flags, and the SetValue override below
        /// backs the settable flag.
        /// </summary>
        public GradedMarkObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // For a wrong type, the as-cast yields null, so the throw expression runs and reports
            // the runtime type, for example "GradedMeasure is not a GradedMark". If o itself is
            // null, o.GetType() inside the message throws a NullReferenceException first. Every
            // getter in this file uses this same pattern.
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).Id;
        }
        /// <summary>
        /// Applies the same cast check as GetValue. It then passes the incoming value, with "Id" as
        /// the name, to ZTypeDescriptor.RequireReference&lt;string&gt; and assigns the result to
        /// Id.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }
    public class GradedMarkObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId is the only descriptor in this file constructed with true as the last base
        /// argument. It is read-only, with no SetValue override, and is flagged ignored for both
        /// input and output.
        /// </summary>
        public GradedMarkObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).KeyId;
        }
    }
    public class GradedMarkObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).ItemId;
        }
    }
    public class GradedMarkObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).Uuid;
        }
    }
    public class GradedMarkObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags share the type Dictionary&lt;string, object&gt; and the
        /// same flags. Both are read-only here, so the dictionaries can only be read through these
        /// descriptors, never replaced.
        /// </summary>
        public GradedMarkObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).EventProperties;
        }
    }
    public class GradedMarkObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public GradedMarkObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).EventTags;
        }
    }
    public class GradedMarkObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The logger is exposed read-only and carries the same ignore and inherit flags as the
        /// identifier members above.
        /// </summary>
        public GradedMarkObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).Log;
        }
    }
    public class GradedMarkObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is flagged ignored for input and output yet also flagged settable. It is the
        /// only member in this file that combines those flags.
        /// </summary>
        public GradedMarkObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).Context;
        }
        /// <summary>
        /// Assigns Context after the same type check, passing the value through
        /// ZTypeDescriptor.RequireReference&lt;IZContext&gt; with "Context" as the name argument.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as GradedMark ?? throw new NullReferenceException(string.Format("{0} is not a GradedMark", o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
}
