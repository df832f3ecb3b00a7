using System;
using System.Collections.Generic;
using Veldetro.Core.Synths;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Types.Objects;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Represents the remote descriptor for a KeyMin Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_KeyMin_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_KeyMin_Property(IZTypeMap typeMap) : base(typeMap, "KeyMin", "keyMin", typeof(System.Nullable<ushort>), null, new HashSet<string>() ,null, true)
        {
            // Settable through the API. A value that is not a boxed ushort is stored as null by
            // the `as` cast in SetValue, not rejected.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // This check is on the target object. If o is null, the o.GetType() call in the
            // message throws a NullReferenceException of its own, so the formatted text is never
            // built.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.KeyMin;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // `val as ushort?` turns null, and any boxed value that is not exactly a ushort (for
            // example a boxed int 60), into null. That clears KeyMin instead of raising an error,
            // so callers must box ushort.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.KeyMin = val as System.Nullable<ushort>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a KeyMax Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_KeyMax_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_KeyMax_Property(IZTypeMap typeMap) : base(typeMap, "KeyMax", "keyMax", typeof(System.Nullable<ushort>), null, new HashSet<string>() ,null, true)
        {
            // Same contract as KeyMin: nullable ushort, settable, with the nullable flag at the
            // end of the base call set to true.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // This descriptor never transforms the value. It returns the file's KeyMax as stored,
            // including null.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.KeyMax;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // A boxed int or long becomes null here, not a key number. Only a boxed ushort, or a
            // ushort?, keeps its value.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.KeyMax = val as System.Nullable<ushort>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a VelocityMin Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_VelocityMin_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_VelocityMin_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMin", "velocityMin", typeof(System.Nullable<ushort>), null, new HashSet<string>() ,null, true)
        {
            // Settable nullable ushort. It is a different property from the section's int
            // VelocityMin, which is derived and read-only.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // The value is returned boxed, so a null VelocityMin comes back as a null reference.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.VelocityMin;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // Type mismatch silently clears the value. A boxed byte 100 is stored as null, not
            // 100.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.VelocityMin = val as System.Nullable<ushort>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a VelocityMax Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_VelocityMax_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_VelocityMax_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMax", "velocityMax", typeof(System.Nullable<ushort>), null, new HashSet<string>() ,null, true)
        {
            // Mirrors VelocityMin: settable, nullable ushort.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // No ordering against VelocityMin is enforced in this descriptor. Min greater than Max
            // passes through.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.VelocityMax;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // The same `as` rule applies: only a boxed ushort survives, anything else becomes
            // null.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.VelocityMax = val as System.Nullable<ushort>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a WebId Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_WebId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_WebId_Property(IZTypeMap typeMap) : base(typeMap, "WebId", "webId", typeof(string), null, new HashSet<string>() ,null, true)
        {
            // WebId is an optional string, so null is accepted here, unlike Id.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored string, which may be null.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.WebId;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // A non-string value, such as a number, becomes null through `as string` rather than
            // throwing.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.WebId = val as string;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a RelativePath Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_RelativePath_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_RelativePath_Property(IZTypeMap typeMap) : base(typeMap, "RelativePath", "relativePath", typeof(string), null, new HashSet<string>() ,null, false)
        {
            // This property is read-only and has no SetValue override. It is also hidden from both
            // API input and output.
            IsInputIgnored = true;
            // Hiding the output as well means RelativePath is reachable only through GetValue on
            // the server side.
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Read only. Writing it through the API is impossible because the descriptor defines
            // no setter.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.RelativePath;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Id Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>() ,null, false)
        {
            // Id is settable but marked inherited. The value lives on a base type of
            // InstrumentSynthFile.
            IsSettable = true;
            // Inherited members are still described per type, so every object descriptor repeats
            // these entries.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored identifier unchanged.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.Id;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // Unlike the nullable setters, this setter goes through RequireReference. A null or
            // wrong-typed value is handled there and does not silently clear Id.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.Id = RequireReference<string>(val, "Id");
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a KeyId Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>() ,null, true)
        {
            // KeyId is inherited, hidden from input and output, and read-only here.
            IsInputIgnored = true;
            // Because the output is ignored, API responses never carry KeyId even though GetValue
            // can read it.
            IsOutputIgnored = true;
            // Inherited from the base type, like ItemId and Uuid below.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // There is no setter; the value is only read.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.KeyId;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a ItemId Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string>() ,null, false)
        {
            // ItemId is hidden in both directions and has no setter.
            IsInputIgnored = true;
            // Clients cannot see or supply it through the generic API.
            IsOutputIgnored = true;
            // Inherited from the base type.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Read-only access to the stored ItemId.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.ItemId;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Uuid Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() ,null, false)
        {
            // Uuid follows the same hidden, read-only, inherited pattern as ItemId.
            IsInputIgnored = true;
            // Never serialized to API output.
            IsOutputIgnored = true;
            // Inherited from the base type.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored Uuid as is.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.Uuid;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a EventProperties Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string,object>), null, new HashSet<string>() ,null, false)
        {
            // The event dictionary is internal: hidden from API input and output, and not
            // settable.
            IsInputIgnored = true;
            // Output is ignored, so the dictionary contents never reach clients.
            IsOutputIgnored = true;
            // Inherited from the base type.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the dictionary reference itself, not a copy built here.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.EventProperties;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a EventTags Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string,object>), null, new HashSet<string>() ,null, false)
        {
            // Same treatment as EventProperties: hidden, read-only and inherited.
            IsInputIgnored = true;
            // Never emitted in responses.
            IsOutputIgnored = true;
            // Inherited from the base type.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored dictionary reference.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.EventTags;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Log Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>() ,null, false)
        {
            // The logger is exposed to the descriptor system only. It is hidden and has no setter.
            IsInputIgnored = true;
            // Never serialized to output.
            IsOutputIgnored = true;
            // Inherited from the base type.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the object's logger instance.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.Log;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Context Property.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>() ,null, false)
        {
            // Context is hidden from the API but, unlike the other hidden members, it is settable.
            // This lets server code attach a context through SetValue.
            IsInputIgnored = true;
            // Output is ignored, so the context is never serialized.
            IsOutputIgnored = true;
            // Settable despite being hidden, so internal callers can assign a context.
            IsSettable = true;
            // Inherited from the base type.
            IsInherited = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the context currently attached to the file.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                return _baseObj.Context;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // RequireReference is used so that a null or non-IZContext value is not stored
            // silently.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
                _baseObj.Context = RequireReference<IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a GetPatchValues Method.
    /// </summary>
    public class InstrumentSynthFileObjectDescriptor_GetPatchValues_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthFileObjectDescriptor_GetPatchValues_Method(IZTypeMap typeMap) : base(typeMap, "GetPatchValues", ApiExecutionType.Query, new List<ZParameterDescriptor>{}, typeof(SynthPatchValues), new HashSet<string>(){"Me"}, null, true)
        {
        }

        /// <summary>
        /// Invokes the method on the object.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            // The context argument and args are not used. GetPatchValues takes no parameters,
            // matching the empty parameter list declared for this Query method with the "Me" tag.
            if(!(o is InstrumentSynthFile _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthFile", o.GetType()));
            else
            return _baseObj.GetPatchValues();
        }
    }
}
