/*
 * Adapts the members of a LessonChallenge to the generic ZPropertyDescriptor shape. There is one
 * class per member, and each is built from the same IZTypeMap. Every getter, and each of the two
 * setters, first checks the argument with a type pattern, so a descriptor only ever reads or
 * writes a LessonChallenge. All eight descriptors set IsInherited. Only the Id and Context
 * descriptors override SetValue and set IsSettable. Every descriptor except Id is flagged as
 * ignored for both input and output, which leaves most members reachable through GetValue only.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.Lessons;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    public class LessonChallengeObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The base constructor gets the member name, its camel-cased form, its type and an empty
        /// string set. Id is the one member in this group that sets IsSettable without either
        /// ignore flag.
        /// </summary>
        public LessonChallengeObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string> { }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            // A non-null object of another type gets this exception, with its runtime type in the
            // message. A null o makes o.GetType() throw NullReferenceException while the message
            // is being built, before the explicit throw is reached.
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.Id;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            // The assignment goes through RequireReference with the same name string that was
            // passed to the base constructor, so the two stay in step.
            t.Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    public class LessonChallengeObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// This constructor passes an extra trailing true that the other descriptors in this file
        /// leave out.
        /// </summary>
        public LessonChallengeObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.KeyId;
        }
    }

    public class LessonChallengeObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public LessonChallengeObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.ItemId;
        }
    }

    public class LessonChallengeObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public LessonChallengeObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.Uuid;
        }
    }

    public class LessonChallengeObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags are both typed as Dictionary&lt;string, object?&gt;. They
        /// are exposed read-only here, because there is no SetValue override and both ignore flags
        /// are set.
        /// </summary>
        public LessonChallengeObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object?>), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.EventProperties;
        }
    }

    public class LessonChallengeObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public LessonChallengeObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object?>), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.EventTags;
        }
    }

    public class LessonChallengeObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The logger is exposed by type IZLogger with the same read-only, ignored flags as the
        /// event members.
        /// </summary>
        public LessonChallengeObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.Log;
        }
    }

    public class LessonChallengeObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the one member here that is settable and also ignored for input and output,
        /// so it can be assigned through SetValue while staying out of both directions.
        /// </summary>
        public LessonChallengeObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            return t.Context;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is LessonChallenge t)) { throw new NullReferenceException($"{o.GetType()} is not a LessonChallenge"); }

            // Nothing is assigned if the type guard above throws. Otherwise the value passes
            // through RequireReference<IZContext> under the name "Context".
            t.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }

}
