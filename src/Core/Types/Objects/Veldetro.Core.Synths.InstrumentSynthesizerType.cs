/*
 * Exposes InstrumentSynthesizer to the type map through property descriptors and three query
 * method descriptors. Each property descriptor casts the incoming object to InstrumentSynthesizer
 * before reading or writing the property, and throws NullReferenceException when the cast fails.
 * Each method descriptor's Invoke makes the same cast and then calls a parameterless instance
 * method, ignoring the context and any arguments. Value-type properties fall back to zero on null,
 * while UserId and User use `as` casts that store null for values of the wrong type. The inherited
 * fields are hidden from input and output, and among them only Id and Context can be set.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// PublicOrder is a short, so it ranges from -32768 to 32767, and its default argument is a
    /// boxed (short)0.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_PublicOrder_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_PublicOrder_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PublicOrder", "publicOrder", typeof(short), (short)0, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).PublicOrder;
        }

        /// <summary>
        /// A null value becomes (short)0. Otherwise the value must be a boxed short: a boxed short
        /// 3 stores 3, but a boxed int 3 throws InvalidCastException on unboxing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).PublicOrder = (short) (val ?? (object)(short)0);
        }
    }

    /// <summary>
    /// UserId is a string passed with true as the last base argument, the same as User.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_UserId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_UserId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).UserId;
        }

        /// <summary>
        /// An `as string` cast stores null for any value that is not a string, rather than raising
        /// an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).UserId = val as string;
        }
    }

    /// <summary>
    /// Descriptor for User, a TuneUser reference that is settable.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_User_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_User_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(Veldetro.Core.Users.TuneUser), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).User;
        }

        /// <summary>
        /// A value that is not a TuneUser becomes null. UserId is not touched here, so the two can
        /// disagree after either one is set.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).User = val as Veldetro.Core.Users.TuneUser;
        }
    }

    /// <summary>
    /// Id is inherited and settable; its setter runs the value through
    /// RequireReference&lt;string&gt; with the name "Id".
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// KeyId is hidden from input and output and has no setter override, so it can only be read
    /// here.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).KeyId;
        }
    }

    /// <summary>
    /// Uuid is read-only and hidden, in the same way as KeyId.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).Uuid;
        }
    }

    /// <summary>
    /// EventProperties is exposed for reading only, as a Dictionary&lt;string, object&gt;, and is
    /// hidden from input and output.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).EventProperties;
        }
    }

    /// <summary>
    /// EventTags follows the same hidden, read-only dictionary pattern as EventProperties.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).EventTags;
        }
    }

    /// <summary>
    /// Log gives read access to the IZLogger and is hidden from input and output.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).Log;
        }
    }

    /// <summary>
    /// Context is hidden from input and output but, unlike the other hidden fields, it is settable.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).Context;
        }

        /// <summary>
        /// The context is passed through RequireReference&lt;IZContext&gt; under the name "Context"
        /// before it is stored.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// GetShareKey is described as a Query with an empty parameter list and a string result; its
    /// set argument holds the single entry "Me".
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_GetShareKey_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_GetShareKey_Method(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GetShareKey", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(string), new System.Collections.Generic.HashSet<string>{"Me"}, null, true)
        {
        }

        /// <summary>
        /// Invoke does not use context or args and simply forwards to GetShareKey on the cast
        /// instance, so any extra arguments are dropped.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).GetShareKey();
        }
    }

    /// <summary>
    /// GetOwnerName is also a parameterless Query returning string, but its set argument holds one
    /// null entry instead of a name.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_GetOwnerName_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_GetOwnerName_Method(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GetOwnerName", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(string), new System.Collections.Generic.HashSet<string>{null}, null, true)
        {
        }

        /// <summary>
        /// The call goes straight to GetOwnerName, and context and args are left unused.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).GetOwnerName();
        }
    }

    /// <summary>
    /// GetSections returns an InstrumentSynthSection array. Its set holds null, "Seed" and "Me",
    /// and it passes false as the last argument, whereas the other two methods pass true.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor_GetSections_Method : IZ.Core.Api.Types.ZMethodDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_GetSections_Method(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GetSections", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(Veldetro.Core.Synths.InstrumentSynthSection[]), new System.Collections.Generic.HashSet<string>{null, "Seed", "Me"}, null, false)
        {
        }

        /// <summary>
        /// Calls GetSections on the cast instance and returns the array it gives back, ignoring
        /// context and args.
        /// </summary>
        public override object Invoke(IZ.Core.Contexts.IZContext context, object o, params object[] args)
        {
            return (o as Veldetro.Core.Synths.InstrumentSynthesizer ?? throw new System.NullReferenceException($"{o.GetType()} is not a InstrumentSynthesizer")).GetSections();
        }
    }
}
