/*
 * Describes the members of Veldetro.Core.Synths.SynthUpload to the IZ type map, so that code
 * holding only an object can read members by name and, for two of them, write them. Each property
 * descriptor passes its name, camel-case name, CLR type and default value to the
 * ZPropertyDescriptor base and sets its flags in the constructor. It then implements GetValue, and
 * SetValue for Id and Context, by casting the target to SynthUpload. The method descriptor wraps
 * GetSynth as a parameterless query. SynthVisibilityObjectDescriptor registers the SynthVisibility
 * type with no members.
 */
namespace Veldetro.Core.Types.Objects
{
    #region SynthUpload Descriptors
    
    /// <summary>
    /// Id is settable and inherited but sets neither ignore flag, unlike every other inherited
    /// SynthUpload member in this file.
    /// </summary>
    public class SynthUploadObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SynthUploadObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsSettable = true;
            IsInherited = true;
        }
        /// <summary>
        /// The as-cast followed by ?? throw turns a wrong-typed target into a
        /// NullReferenceException naming its runtime type. For example, passing a TrackEventReceipt
        /// gives "Veldetro.Core.Analytics.TrackEventReceipt is not a SynthUpload". A null target
        /// also ends in NullReferenceException, because o.GetType() in the message is called on
        /// null.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).Id;
        }
        /// <summary>
        /// The incoming value goes through RequireReference&lt;string&gt; with the property name,
        /// not through the plain as-cast that Reason and Refusal use, so null or mismatched input
        /// is left to RequireReference to handle.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }
    
    public class SynthUploadObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId is the only SynthUpload property built with true as the last base argument. It has
        /// both ignore flags and no SetValue override, so this descriptor gives read access only.
        /// </summary>
        public SynthUploadObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).KeyId;
        }
    }
    
    public class SynthUploadObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SynthUploadObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).ItemId;
        }
    }
    
    public class SynthUploadObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid, EventProperties, EventTags and Log share one shape here: input-ignored,
        /// output-ignored, inherited, and read-only through GetValue. TrackEventReceipt's
        /// descriptors declare the same four members with the same flags.
        /// </summary>
        public SynthUploadObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).Uuid;
        }
    }
    
    public class SynthUploadObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The declared type is Dictionary&lt;string, object&gt;, and GetValue passes on whatever
        /// the EventProperties getter returns without conversion. EventTags below has the same
        /// declared type.
        /// </summary>
        public SynthUploadObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).EventProperties;
        }
    }
    
    public class SynthUploadObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SynthUploadObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).EventTags;
        }
    }
    
    public class SynthUploadObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SynthUploadObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).Log;
        }
    }
    
    public class SynthUploadObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context pairs both ignore flags with IsSettable, so among the ignored members it alone
        /// has a SetValue.
        /// </summary>
        public SynthUploadObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new System.Collections.Generic.HashSet<string>(), default, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).Context;
        }
        /// <summary>
        /// There is no null fallback here, unlike the enum, int and bool setters elsewhere. What a
        /// null or wrongly typed val does is decided by RequireReference.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }
    
    public class SynthUploadObjectDescriptor_GetSynth_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        /// <summary>
        /// GetSynth is registered with ApiExecutionType.Query, an empty parameter list and
        /// InstrumentSynthesizer as its declared result. Its tag set holds two entries, null and
        /// "Me".
        /// </summary>
        public SynthUploadObjectDescriptor_GetSynth_Method(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GetSynth", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(Veldetro.Core.Synths.InstrumentSynthesizer), new System.Collections.Generic.HashSet<string>{default,"Me"}, default, false) {
        }
        /// <summary>
        /// Invoke ignores both context and args and calls GetSynth on the cast target, so any
        /// supplied arguments are dropped. A null or wrong-typed target fails with the same
        /// NullReferenceException as the property getters.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args) {
            return (o as Veldetro.Core.Synths.SynthUpload ?? throw new System.NullReferenceException($"{o.GetType()} is not a SynthUpload")).GetSynth();
        }
    }
    
    
    
    public class SynthVisibilityObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The same string is passed for both names and no LoadProperty call follows, so no members
        /// are described. The two bool arguments and 0x0 match
        /// TrackEventDispositionObjectDescriptor and differ from the object descriptors that load
        /// properties, which pass false for the second bool.
        /// </summary>
        public SynthVisibilityObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SynthVisibility", "SynthVisibility", typeof(Veldetro.Core.Synths.SynthVisibility), false, true, 0x0) {
        }
    }
    #endregion
}
