// summary:	Implements the web page history entry object descriptor class
using System;
using System.Collections.Generic;





namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Builds the descriptor for WebPageHistoryEntry by loading nineteen property descriptors
    /// against one IZTypeMap, with the entry's own fields first and Uuid through Context last. All
    /// fourteen own members are settable. The string members either go through RequireReference
    /// (PageId, Id, ActorId) or accept any value via as string. The value-type members unbox val
    /// with a fallback when it is null. Uuid and EventProperties are ignored on input and output,
    /// inherited and read-only. Every shown getter and setter first casts the target with as and
    /// throws NullReferenceException when it is not a WebPageHistoryEntry.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The base receives "WebPageHistoryEntry", the same name with an Input suffix and the
        /// entry's CLR type, with the same trailing false, false and (byte)0 used for
        /// WebPageFieldChange.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "WebPageHistoryEntry", "WebPageHistoryEntryInput", typeof(Veldetro.Core.WebPages.Editing.WebPageHistoryEntry), false, false, (byte)0)
        {
            // Load order follows the entry's own fields from PageId to ReviewDecision, then Uuid,
            // EventProperties, EventTags, Log and Context.
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_IsPublication_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_Sequence_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_RevisionId_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_PreviousRevisionId_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_ActorId_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_At_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_SourceKind_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_ChangeReason_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_DeliveryState_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_Digest_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_OperationId_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_ReviewDecision_Property(typeMap));
            // From here the members repeat the group that the WebPageFieldChange descriptor also
            // loads last.
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageHistoryEntryObjectDescriptor_Context_Property(typeMap));
        }
    }
    /// <summary>
    /// PageId, Id and ActorId are the three own string members whose final constructor argument is
    /// false and whose setters call RequireReference. The other six own string members pass true
    /// and accept null.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PageId"
            , "pageId"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // Every getter below starts with the same checked cast. The wrong type throws
            // NullReferenceException naming its runtime type, and a null o throws when the message
            // calls o.GetType().
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).PageId;
        }
        /// <summary>
        /// The PascalCase name "PageId" goes to RequireReference alongside the raw value, and
        /// whatever it returns is assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).PageId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "PageId");
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_IsPublication_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The fifth base argument is false here, the same value the setter falls back to for a
        /// null val.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_IsPublication_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "IsPublication"
            , "isPublication"
            , typeof(bool)
            , false
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // The bool comes back boxed; unboxing it as anything but bool throws
            // InvalidCastException.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).IsPublication;
        }
        /// <summary>
        /// Null becomes false through ?? before unboxing. A boxed value of any other type, such as
        /// the string "true", throws InvalidCastException rather than being parsed.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).IsPublication = (bool)(val ?? false);
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Id"
            , "id"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            // Id is settable without ignore flags and, like PageId, is passed through
            // RequireReference.
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Id;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_Sequence_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Sequence is a uint with (uint)0 as the fifth base argument, the same value the setter
        /// uses for null.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_Sequence_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Sequence"
            , "sequence"
            , typeof(uint)
            , (uint)0
            , new HashSet<string>()
            , null
            , false)
        
        {
            // IsSettable is the only flag this constructor changes; the ignore and inherited flags
            // are not touched here.
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // Returns Sequence boxed as object, so a caller must unbox it as uint.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Sequence;
        }
        /// <summary>
        /// Unboxing needs an exact uint: a null val yields 0 and a boxed uint 7 yields 7, but a
        /// boxed int 7 throws InvalidCastException. Callers must therefore supply uint, not int.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Sequence = (uint)(val ?? (uint)0);
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_RevisionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// RevisionId passes true as the final argument, in line with a setter that stores null.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_RevisionId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "RevisionId"
            , "revisionId"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).RevisionId;
        }
        /// <summary>
        /// as string turns a null val, or any non-string such as a boxed Guid, into null, so
        /// RevisionId can end up null without an exception.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).RevisionId = val as string;
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_PreviousRevisionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// PreviousRevisionId follows the same pattern as RevisionId: its final argument is true
        /// and its setter stores null for missing or non-string input.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_PreviousRevisionId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "PreviousRevisionId"
            , "previousRevisionId"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // Returns whatever the entry holds, including null, since nothing here substitutes a
            // default.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).PreviousRevisionId;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).PreviousRevisionId = val as string;
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_ActorId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_ActorId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ActorId"
            , "actorId"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).ActorId;
        }
        /// <summary>
        /// ActorId, unlike the revision identifiers, goes through RequireReference with the name
        /// "ActorId" rather than an as cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).ActorId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ActorId");
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_At_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// At is a DateTime whose fifth base argument is null, while IsPublication and Sequence
        /// pass their type's zero value there.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_At_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "At"
            , "at"
            , typeof(DateTime)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // The DateTime comes back boxed, holding whatever value the entry itself has; this
            // descriptor picks no value of its own.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).At;
        }
        /// <summary>
        /// A null val becomes default(DateTime), that is DateTime.MinValue, before unboxing. A
        /// boxed DateTimeOffset or a date string throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).At = (DateTime)(val ?? default(DateTime));
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_SourceKind_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// SourceKind is typed as WebPageRevisionSource with null as the fifth base argument.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_SourceKind_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SourceKind"
            , "sourceKind"
            , typeof(Veldetro.Core.WebPages.WebPageRevisionSource)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).SourceKind;
        }
        /// <summary>
        /// A null val becomes WebPageRevisionSource.Unknown before the cast. A boxed value of an
        /// unrelated type, such as a string naming a member, throws InvalidCastException instead of
        /// being parsed.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).SourceKind = (Veldetro.Core.WebPages.WebPageRevisionSource)(val ?? Veldetro.Core.WebPages.WebPageRevisionSource.Unknown);
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_ChangeReason_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// ChangeReason, Digest, OperationId and ReviewDecision share the nullable string pattern:
        /// final argument true and an as string setter.
        /// </summary>
        public WebPageHistoryEntryObjectDescriptor_ChangeReason_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ChangeReason"
            , "changeReason"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        /// <summary>
        /// May return null whenever the setter was given null or a non-string.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).ChangeReason;
        }
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).ChangeReason = val as string;
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_DeliveryState_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_DeliveryState_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "DeliveryState"
            , "deliveryState"
            , typeof(Veldetro.Core.WebPages.WebPagePublicationDelivery)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // Returns the enum boxed, so callers unbox it as WebPagePublicationDelivery.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).DeliveryState;
        }
        /// <summary>
        /// DeliveryState mirrors SourceKind: null becomes WebPagePublicationDelivery.Unknown, and
        /// any boxed value of an unrelated type fails the cast with InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).DeliveryState = (Veldetro.Core.WebPages.WebPagePublicationDelivery)(val ?? Veldetro.Core.WebPages.WebPagePublicationDelivery.Unknown);
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_Digest_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_Digest_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Digest"
            , "digest"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Digest;
        }
        /// <summary>
        /// Digest is stored as given when it is a string. This setter checks no format, so an empty
        /// or malformed digest passes through unchanged.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Digest = val as string;
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_OperationId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_OperationId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "OperationId"
            , "operationId"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).OperationId;
        }
        /// <summary>
        /// OperationId keeps any string as is, including an empty one, and stores null for anything
        /// else.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).OperationId = val as string;
        }
    }
    public class WebPageHistoryEntryObjectDescriptor_ReviewDecision_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_ReviewDecision_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ReviewDecision"
            , "reviewDecision"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , true)
        
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).ReviewDecision;
        }
        /// <summary>
        /// ReviewDecision is a free string here, not an enum: any string value is accepted and a
        /// non-string becomes null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).ReviewDecision = val as string;
        }
    }
    /// <summary>
    /// Uuid sets only the ignore and inherited flags, so unlike the fourteen own members above it
    /// has no SetValue override and can only be read.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid"
            , "uuid"
            , typeof(string)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // Reads Uuid through the same checked cast; this descriptor never writes it.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).Uuid;
        }
    }
    /// <summary>
    /// EventProperties is typed as Dictionary&lt;string, object&gt; and, like Uuid, is ignored on
    /// input and output, inherited and exposed through GetValue alone.
    /// </summary>
    public class WebPageHistoryEntryObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageHistoryEntryObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties"
            , "eventProperties"
            , typeof(Dictionary<string, object>)
            , null
            , new HashSet<string>()
            , null
            , false)
        
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // A WebPageHistoryEntry yields its EventProperties. A null o or any other type throws
            // NullReferenceException, the null case coming from the o.GetType() call in the
            // message.
            return (o as Veldetro.Core.WebPages.Editing.WebPageHistoryEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageHistoryEntry")).EventProperties;
        }
    }
}
