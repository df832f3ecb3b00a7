/*
 * Describes the members of InstrumentSynthSection to the IZ type map, with one small descriptor
 * class per member. Each property class passes to ZPropertyDescriptor the member's Pascal and
 * camel names, its CLR type, a default and an empty selection set. It sets its flags in the
 * constructor and reads the member by casting the incoming object. Only Id and Context override
 * SetValue, so the other members can be read but not written through these descriptors. The
 * closing method descriptor exposes GetSynthFile as a parameterless query whose invocation
 * forwards straight to the section.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using Veldetro.Core.Synths;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{

    /// <summary>
    /// VelocityMax has no SetValue override and has both IsInputIgnored and IsOutputIgnored set, so
    /// it is read-only through this descriptor.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_VelocityMax_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_VelocityMax_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMax", "velocityMax", typeof(Int32), defaultValue: 0, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        /// <summary>
        /// The as cast yields null both when o is null and when it is some other type, so the ??
        /// throw fires in either case. With a null o the message starts with an empty type name,
        /// because o?.GetType() is null. Every accessor in this file uses the same guard.
        /// </summary>
        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).VelocityMax;
    }
    public class InstrumentSynthSectionObjectDescriptor_LinearGain_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The f suffix boxes the default as a Single, matching typeof(Single); a bare 0 would box
        /// as Int32, as VelocityMax's default does.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_LinearGain_Property(IZTypeMap typeMap) : base(typeMap, "LinearGain", "linearGain", typeof(Single), defaultValue: 0f, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).LinearGain;
    }
    /// <summary>
    /// Id is settable and inherited, and is the only member here not flagged out of input or
    /// output.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).Id;
        /// <summary>
        /// The instance expression on the left is evaluated before the right side, so a wrong
        /// target throws before RequireReference&lt;String&gt; ever sees val. "Id" is passed as the
        /// name for that call.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).Id = ZTypeDescriptor.RequireReference<String>(val, "Id"); }
    }
    public class InstrumentSynthSectionObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId is the only member in this file declared with isNullable: true.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).KeyId;
    }
    public class InstrumentSynthSectionObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).ItemId;
    }
    public class InstrumentSynthSectionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).Uuid;
    }
    public class InstrumentSynthSectionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags share the declared type Dictionary&lt;string, object?&gt;,
        /// and GetValue returns the section's member value for each.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).EventProperties;
    }
    public class InstrumentSynthSectionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).EventTags;
    }
    public class InstrumentSynthSectionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).Log;
    }
    public class InstrumentSynthSectionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public InstrumentSynthSectionObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Context is the one member here that is settable while both ignore flags are set, so
            // it can still be written through SetValue.
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).Context;
        /// <summary>
        /// The cast on o runs first, then val goes through RequireReference&lt;IZContext&gt; with
        /// "Context" as the name.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context"); }
    }
    public class InstrumentSynthSectionObjectDescriptor_GetSynthFile_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Declared as a Query with an empty parameter list and InstrumentSynthFile as the return
        /// type. Its selection set holds a null entry plus "Seed" and "Me", the only non-empty set
        /// in this file.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_GetSynthFile_Method(IZTypeMap typeMap) : base(typeMap, "GetSynthFile", ApiExecutionType.Query, parameters: new List<ZParameterDescriptor> { },returnType: typeof(InstrumentSynthFile), selectionSets: new HashSet<string> { null, "Seed", "Me"})
        {
        }

        /// <summary>
        /// Invoke uses neither context nor args; any arguments passed are dropped, and GetSynthFile
        /// is called with none.
        /// </summary>
        public override object? Invoke(IZContext? context, object o, params object?[] args) => (o as InstrumentSynthSection ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthSection")).GetSynthFile();
    }
}
