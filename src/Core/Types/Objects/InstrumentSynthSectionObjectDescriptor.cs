using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Synths;
using Veldetro.Core.Types.Objects;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Represents the descriptor for a InstrumentSynthSection object.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "InstrumentSynthSection", "InstrumentSynthSectionInput", typeof(InstrumentSynthSection), false, false, (byte)0)
        {
            // Registration order here fixes the order in which members are added to the
            // descriptor. Settable fields come first, derived read-only ones after.
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_MinSemitone_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_MaxSemitone_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Order_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_VelocityLow_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_VelocityHigh_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Transpose_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Gain_Property(typeMap));
            // Synth and SynthFile are registered next to their id properties, so both the object
            // and its key can be set.
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Synth_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_SynthId_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_SynthFile_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_SynthFileId_Property(typeMap));
            // KeyLow through LinearGain are derived, read-only values that are hidden from the
            // API.
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_KeyLow_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_KeyHigh_Property(typeMap));
            // This VelocityMin is the section's own int property. It is not the file's nullable
            // ushort of the same name.
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_VelocityMin_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_VelocityMax_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_LinearGain_Property(typeMap));
            // Inherited base members are registered last, in the same order as the file
            // descriptor.
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new InstrumentSynthSectionObjectDescriptor_Context_Property(typeMap));
            // The only method exposed for a section.
            LoadMethod(new InstrumentSynthSectionObjectDescriptor_GetSynthFile_Method(typeMap));
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a MinSemitone Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_MinSemitone_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_MinSemitone_Property(IZTypeMap typeMap) : base(typeMap, "MinSemitone", "minSemitone", typeof(System.Nullable<ushort>), null, new HashSet<string>() ,null, true)
        {
            // MinSemitone is nullable and settable. Null means unset, not 0.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // A null o throws from o.GetType() inside the message, still as a
            // NullReferenceException.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.MinSemitone;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // A boxed int such as 12 becomes null through `as ushort?`. Only a boxed ushort keeps
            // its value.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.MinSemitone = val as System.Nullable<ushort>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a MaxSemitone Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_MaxSemitone_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_MaxSemitone_Property(IZTypeMap typeMap) : base(typeMap, "MaxSemitone", "maxSemitone", typeof(System.Nullable<ushort>), null, new HashSet<string>() ,null, true)
        {
            // Paired with MinSemitone. No ordering between them is checked here.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored value, which may be null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.MaxSemitone;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // A mismatched boxed type clears MaxSemitone rather than throwing.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.MaxSemitone = val as System.Nullable<ushort>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Order Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_Order_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_Order_Property(IZTypeMap typeMap) : base(typeMap, "Order", "order", typeof(ushort), (ushort)0, new HashSet<string>() ,null, false)
        {
            // Order is a non-nullable ushort with default (ushort)0, which matches the fallback in
            // SetValue.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Never null; it is returned boxed as a ushort.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.Order;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // Null maps to 0. A boxed value of another type, such as int, cannot be unboxed to
            // ushort and throws InvalidCastException. So null input differs from wrong-typed
            // input.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.Order = (ushort)(val ?? (ushort)0);
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a VelocityLow Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_VelocityLow_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_VelocityLow_Property(IZTypeMap typeMap) : base(typeMap, "VelocityLow", "velocityLow", typeof(System.Nullable<byte>), null, new HashSet<string>() ,null, true)
        {
            // A nullable byte, so a boxed ushort or int passed in is stored as null.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored byte?, possibly null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.VelocityLow;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // `as byte?` keeps only a boxed byte. For example, a boxed int 64 yields null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.VelocityLow = val as System.Nullable<byte>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a VelocityHigh Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_VelocityHigh_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_VelocityHigh_Property(IZTypeMap typeMap) : base(typeMap, "VelocityHigh", "velocityHigh", typeof(System.Nullable<byte>), null, new HashSet<string>() ,null, true)
        {
            // Upper velocity bound, with the same byte? rules as VelocityLow.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // No check against VelocityLow is made here.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.VelocityHigh;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // Wrong boxed types clear the value to null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.VelocityHigh = val as System.Nullable<byte>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Transpose Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_Transpose_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_Transpose_Property(IZTypeMap typeMap) : base(typeMap, "Transpose", "transpose", typeof(short), (short)0, new HashSet<string>() ,null, false)
        {
            // Transpose is a signed short with default (short)0, so negative shifts such as -12
            // are representable.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Never null; it is returned boxed as a short.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.Transpose;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // Null means 0, as it does for Order. A boxed int -12 throws on unboxing to short, so
            // callers must box short.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.Transpose = (short)(val ?? (short)0);
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Gain Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_Gain_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_Gain_Property(IZTypeMap typeMap) : base(typeMap, "Gain", "gain", typeof(System.Nullable<float>), null, new HashSet<string>() ,null, true)
        {
            // Gain is nullable float. Null means no gain is set, and 0 is not used as a marker for
            // that.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored float?.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.Gain;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // A boxed double such as 0.5 becomes null through `as float?`. Only a boxed float is
            // kept.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.Gain = val as System.Nullable<float>;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a Synth Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_Synth_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_Synth_Property(IZTypeMap typeMap) : base(typeMap, "Synth", "synth", typeof(InstrumentSynthesizer), null, new HashSet<string>() ,null, false)
        {
            // Synth is the related synthesizer object. It is not marked nullable, and its setter
            // requires a value.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the related object reference.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.Synth;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // RequireReference guards the assignment, so an invalid value is not stored silently
            // as null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.Synth = RequireReference<InstrumentSynthesizer>(val, "Synth");
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a SynthId Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_SynthId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_SynthId_Property(IZTypeMap typeMap) : base(typeMap, "SynthId", "synthId", typeof(string), null, new HashSet<string>() ,null, false)
        {
            // The identifier that goes with Synth. It is required and not nullable.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored id string.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.SynthId;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // Goes through RequireReference, unlike WebId, which accepts null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.SynthId = RequireReference<string>(val, "SynthId");
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a SynthFile Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_SynthFile_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_SynthFile_Property(IZTypeMap typeMap) : base(typeMap, "SynthFile", "synthFile", typeof(InstrumentSynthFile), null, new HashSet<string>(){null, "Seed", "Me"} ,null, false)
        {
            // This is the only section member whose tag set is non-empty: null, "Seed" and "Me".
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the related file object.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.SynthFile;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // A required reference, enforced through RequireReference.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.SynthFile = RequireReference<InstrumentSynthFile>(val, "SynthFile");
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a SynthFileId Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_SynthFileId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_SynthFileId_Property(IZTypeMap typeMap) : base(typeMap, "SynthFileId", "synthFileId", typeof(string), null, new HashSet<string>() ,null, false)
        {
            // The key for SynthFile, required like SynthId.
            IsSettable = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the stored id string.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.SynthFileId;
        }

        /// <summary>
        /// Sets the value on the object.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            // RequireReference is used, so null is not accepted silently.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                _baseObj.SynthFileId = RequireReference<string>(val, "SynthFileId");
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a KeyLow Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_KeyLow_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_KeyLow_Property(IZTypeMap typeMap) : base(typeMap, "KeyLow", "keyLow", typeof(int), 0, new HashSet<string>() ,null, false)
        {
            // KeyLow is a derived int with no setter. It is hidden from API input and output.
            IsInputIgnored = true;
            // Because it is hidden, clients set key range through MinSemitone and MaxSemitone, not
            // this value.
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returned as a non-nullable int, defaulting to 0 in the descriptor.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.KeyLow;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a KeyHigh Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_KeyHigh_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_KeyHigh_Property(IZTypeMap typeMap) : base(typeMap, "KeyHigh", "keyHigh", typeof(int), 0, new HashSet<string>() ,null, false)
        {
            // Derived and read-only like KeyLow, and likewise hidden.
            IsInputIgnored = true;
            // Never serialized to output.
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the computed int value.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.KeyHigh;
        }
    }

    /// <summary>
    /// Represents the remote descriptor for a VelocityMin Property.
    /// </summary>
    public class InstrumentSynthSectionObjectDescriptor_VelocityMin_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Initializes the descriptor.
        /// </summary>
        public InstrumentSynthSectionObjectDescriptor_VelocityMin_Property(IZTypeMap typeMap) : base(typeMap, "VelocityMin", "velocityMin", typeof(int), 0, new HashSet<string>() ,null, false)
        {
            // This int VelocityMin is derived and read-only. The settable velocity bounds are
            // VelocityLow and VelocityHigh.
            IsInputIgnored = true;
            // It is hidden from output, so it does not clash with the same-named property on
            // InstrumentSynthFile in API responses.
            IsOutputIgnored = true;
        }

        /// <summary>
        /// Gets the value from the object.
        /// </summary>
        public override object GetValue(object o)
        {
            // Returns the section's int VelocityMin, never null.
            if(!(o is InstrumentSynthSection _baseObj))
                throw new NullReferenceException(string.Format("{0} is not a InstrumentSynthSection", o.GetType()));
            else
                return _baseObj.VelocityMin;
        }
    }
}
