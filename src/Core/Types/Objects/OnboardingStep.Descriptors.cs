/*
 * Describes OnboardingStep to the IZ type system with a non-scalar object descriptor whose
 * constructor registers ten property descriptors built from one shared typeMap. Each descriptor
 * reads, and where settable writes, one member after casting the untyped object to OnboardingStep.
 * A wrong-typed object ends in NullReferenceException. Of the step's own members, ContentId, Path
 * and Title take writes through RequireReference, Reason uses an as-string conversion, and Kind
 * falls back to RecommendationKind.Unknown on null. Uuid, EventProperties, EventTags, Log and
 * Context are flagged inherited and ignored for input and output, and of those only Context
 * accepts writes.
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
    /// The non-scalar descriptor for the element type of OnboardingPath's Steps list, with the
    /// input name OnboardingStepInput.
    /// </summary>
    public class OnboardingStepObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingStepObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingStep"
            , inputName: "OnboardingStepInput"
            , type: typeof(Veldetro.Core.Engagement.OnboardingStep)
            , isInterface: false
            , isScalar: false
            , typeCode: 0b0)
        {
            // The five own members are registered first, then the five descriptors flagged
            // IsInherited, in the same relative order OnboardingPath uses.
            LoadProperty(new OnboardingStepObjectDescriptor_ContentId_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Path_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Reason_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new OnboardingStepObjectDescriptor_Context_Property(typeMap));
        }
    }

    #region Properties

    /// <summary>
    /// ContentId is a required-style string: false as the last base argument and a RequireReference
    /// setter, as with PolicyVersion on OnboardingPath.
    /// </summary>
    public class OnboardingStepObjectDescriptor_ContentId_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_ContentId_Property(IZTypeMap typeMap) : base(
            typeMap
            , "ContentId"
            , "contentId"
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
            // Throws NullReferenceException naming the runtime type when o is not an
            // OnboardingStep. If o is null, o.GetType() throws first.
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.ContentId;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            // Writes reach ContentId only after RequireReference returns for the value under the
            // name "ContentId".
            target.ContentId = ZTypeDescriptor.RequireReference<string>(val,"ContentId");
        }
    }

    /// <summary>
    /// Kind is typed RecommendationKind and is settable. Its setter uses the same null-to-Unknown
    /// fallback as OnboardingPath's Device.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Kind_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Kind_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Kind"
            , "kind"
            , typeof(Veldetro.Core.Engagement.RecommendationKind)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Kind;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            // A null val stores RecommendationKind.Unknown. Any other value is cast from object
            // directly, so a value of an unrelated type throws InvalidCastException instead of
            // being defaulted.
            target.Kind = (Veldetro.Core.Engagement.RecommendationKind)(val ?? Veldetro.Core.Engagement.RecommendationKind.Unknown);
        }
    }

    /// <summary>
    /// Path here is a plain settable string on the step, with the same shape as ContentId.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Path_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Path_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Path"
            , "path"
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Path;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            // Path is assigned through RequireReference<string>, not through the as-string
            // conversion used for Reason.
            target.Path = ZTypeDescriptor.RequireReference<string>(val,"Path");
        }
    }

    /// <summary>
    /// Title is a settable string built exactly like ContentId and Path.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Title"
            , "title"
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Title;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            // Title is assigned through RequireReference with the name "Title".
            target.Title = ZTypeDescriptor.RequireReference<string>(val,"Title");
        }
    }

    /// <summary>
    /// Reason is the step's only descriptor with true as the last base argument. Its setter
    /// accordingly uses the as-string conversion shared with OnboardingPath's optional strings.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Reason_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Reason_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Reason"
            , "reason"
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Reason;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            // A non-string value is dropped to null without an exception; for example, val = 42
            // stores null. A null val clears Reason.
            target.Reason = val as string;
        }
    }

    /// <summary>
    /// Read-only: there is no SetValue override and IsSettable is untouched. Uuid is flagged
    /// inherited and excluded from input and output.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Uuid;
        }
    }

    /// <summary>
    /// The EventProperties dictionary is exposed for reading only, with the same flags as Uuid.
    /// </summary>
    public class OnboardingStepObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.EventProperties;
        }
    }

    /// <summary>
    /// Same type and flags as EventProperties, but it reads the separate EventTags member.
    /// </summary>
    public class OnboardingStepObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.EventTags;
        }
    }

    /// <summary>
    /// Read-only logger descriptor, identical to the OnboardingPath one apart from the target type.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Log;
        }
    }

    /// <summary>
    /// The only settable descriptor among the step's five inherited-flagged members.
    /// </summary>
    public class OnboardingStepObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public OnboardingStepObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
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
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            return target.Context;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Engagement.OnboardingStep) ?? throw new NullReferenceException($"{o.GetType()} is not a OnboardingStep");
            // The context is written through RequireReference, so it follows the same path as
            // ContentId, Path and Title.
            target.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val,"Context");
        }
    }

    #endregion
}
