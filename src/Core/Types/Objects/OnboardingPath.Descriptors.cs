/*
 * Describes OnboardingPath to the IZ type system with a non-scalar object descriptor and twelve
 * property descriptors, one per exposed member. The object descriptor's constructor builds each
 * property descriptor with the shared typeMap and registers it through LoadProperty. Every getter
 * and setter first casts the untyped object to OnboardingPath. Eight members are settable, with
 * three kinds of null handling: Onboarding, Steps, PolicyVersion and Context go through
 * RequireReference, the three optional strings use an as-string conversion, and Device falls back
 * to Unknown. Uuid, EventProperties, EventTags and Log are read-only and, like Context, are
 * flagged inherited and ignored for input and output.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{

    /// <summary>
    /// Unlike the scalar Onboarding descriptors, this one passes isScalar false and carries
    /// property descriptors. Its input name adds an Input suffix, where the scalar ones reuse the
    /// type name.
    /// </summary>
    public class OnboardingPathObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingPathObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingPath"
            , inputName: "OnboardingPathInput"
            , type: typeof(Veldetro.Core.Engagement.OnboardingPath)
            , isInterface: false
            , isScalar: false
            , typeCode: 0b0)
        {
            // All twelve descriptors receive the same typeMap. The last five registrations, Uuid
            // through Context, are exactly the ones whose descriptors set IsInherited.
            LoadProperty(new OnboardingPathObjectDescriptor_Onboarding_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_Steps_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_Tomorrow_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_LessonId_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_LessonPath_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_PolicyVersion_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_Device_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new OnboardingPathObjectDescriptor_Context_Property(typeMap));
        }
    }

    #region Properties

    /// <summary>
    /// The Onboarding member is typed UserOnboarding. Its sixth base argument is a set holding a
    /// single null entry, as with Steps, while every other descriptor in this file passes an empty
    /// set.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Onboarding_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Onboarding_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Onboarding"
            , "onboarding"
            , typeof(Veldetro.Core.Engagement.UserOnboarding)
            , null
            , new HashSet<string>(){null}
            , null
            , false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // The as-cast followed by ?? throw reports a wrong-typed object as
            // NullReferenceException. For example, passing an OnboardingStep gives
            // "Veldetro.Core.Engagement.OnboardingStep is not a OnboardingPath". A null o throws
            // from o.GetType() while the message is built.
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Onboarding;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            // The assignment happens only after RequireReference returns. It receives both the raw
            // value and the name "Onboarding".
            target.Onboarding = ZTypeDescriptor.RequireReference<Veldetro.Core.Engagement.UserOnboarding>(val,"Onboarding");
        }
    }

    /// <summary>
    /// Steps is declared as the concrete List&lt;OnboardingStep&gt;. RequireReference in the setter
    /// is therefore instantiated with that list type, so the descriptor's declared type and the
    /// checked type stay the same.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Steps_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Steps_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Steps"
            , "steps"
            , typeof(List<Veldetro.Core.Engagement.OnboardingStep>)
            , null
            , new HashSet<string>(){null}
            , null
            , false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Steps;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            target.Steps = ZTypeDescriptor.RequireReference<List<Veldetro.Core.Engagement.OnboardingStep>>(val,"Steps");
        }
    }

    /// <summary>
    /// The final base argument is true here, as it is for LessonId, LessonPath and OnboardingStep's
    /// Reason. Each of those setters uses a plain as-string conversion instead of RequireReference.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Tomorrow_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Tomorrow_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Tomorrow"
            , "tomorrow"
            , typeof(string)
            , null
            , new HashSet<string>(){}
            , null
            , true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Tomorrow;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            // A non-string value becomes null without an exception; for example, val = 5 sets
            // Tomorrow to null. A null val also stores null.
            target.Tomorrow = val as string;
        }
    }

    /// <summary>
    /// Optional string with the same shape and conversion as Tomorrow.
    /// </summary>
    public class OnboardingPathObjectDescriptor_LessonId_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_LessonId_Property(IZTypeMap typeMap) : base(
            typeMap
            , "LessonId"
            , "lessonId"
            , typeof(string)
            , null
            , new HashSet<string>(){}
            , null
            , true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.LessonId;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            // Null or non-string input stores null, exactly as for Tomorrow.
            target.LessonId = val as string;
        }
    }

    /// <summary>
    /// Third optional string, built like Tomorrow and LessonId.
    /// </summary>
    public class OnboardingPathObjectDescriptor_LessonPath_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_LessonPath_Property(IZTypeMap typeMap) : base(
            typeMap
            , "LessonPath"
            , "lessonPath"
            , typeof(string)
            , null
            , new HashSet<string>(){}
            , null
            , true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.LessonPath;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            // Same silent null-on-mismatch conversion as the other optional strings.
            target.LessonPath = val as string;
        }
    }

    /// <summary>
    /// PolicyVersion is a string but passes false as the last base argument. Its setter routes
    /// through RequireReference&lt;string&gt; rather than the as-string conversion used for
    /// Tomorrow, LessonId and LessonPath.
    /// </summary>
    public class OnboardingPathObjectDescriptor_PolicyVersion_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_PolicyVersion_Property(IZTypeMap typeMap) : base(
            typeMap
            , "PolicyVersion"
            , "policyVersion"
            , typeof(string)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.PolicyVersion;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            target.PolicyVersion = ZTypeDescriptor.RequireReference<string>(val,"PolicyVersion");
        }
    }

    /// <summary>
    /// Device is typed with the scalar OnboardingDevice that has its own descriptor file.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Device_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Device_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Device"
            , "device"
            , typeof(Veldetro.Core.Engagement.OnboardingDevice)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Device;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            // A null val is replaced by OnboardingDevice.Unknown before the cast, so clearing the
            // value stores Unknown rather than failing. Any non-null value is cast from object as
            // is, so a value of an unrelated type throws InvalidCastException.
            target.Device = (Veldetro.Core.Engagement.OnboardingDevice)(val ?? Veldetro.Core.Engagement.OnboardingDevice.Unknown);
        }
    }

    /// <summary>
    /// Read-only: there is no SetValue override and IsSettable keeps its base value. The member is
    /// flagged inherited and excluded from both input and output.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Uuid"
            , "uuid"
            , typeof(string)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Uuid;
        }
    }

    /// <summary>
    /// The EventProperties dictionary is exposed for reading only, with the same flags as Uuid.
    /// </summary>
    public class OnboardingPathObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
            typeMap
            , "EventProperties"
            , "eventProperties"
            , typeof(Dictionary<string,object>)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.EventProperties;
        }
    }

    /// <summary>
    /// Declared with the same Dictionary&lt;string,object&gt; type and flags as EventProperties,
    /// but it reads the separate EventTags member.
    /// </summary>
    public class OnboardingPathObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
            typeMap
            , "EventTags"
            , "eventTags"
            , typeof(Dictionary<string,object>)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.EventTags;
        }
    }

    /// <summary>
    /// Read-only view of the path's logger. It matches the OctaveSpan Log descriptor except for the
    /// type it casts to.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Log"
            , "log"
            , typeof(IZ.Core.Observability.Logging.IZLogger)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Log;
        }
    }

    /// <summary>
    /// Among this file's descriptors, only Context is both settable and excluded from input and
    /// output.
    /// </summary>
    public class OnboardingPathObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public OnboardingPathObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Context"
            , "context"
            , typeof(IZ.Core.Contexts.IZContext)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            return target.Context;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingPath) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingPath");
            // The context is assigned through RequireReference with the name "Context", matching
            // the OctaveSpan and OnboardingStep Context setters.
            target.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val,"Context");
        }
    }

    #endregion
}
