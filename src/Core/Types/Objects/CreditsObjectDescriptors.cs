/*
 * Describes the members of the Credits type to the IZ type system, with one small class per
 * property plus one method descriptor. Each class reaches its member by casting the untyped object
 * it is handed to Credits. Property descriptors pass a name, a camel-cased name and the member's
 * CLR type to the ZPropertyDescriptor base, then set their flags in the constructor. Getters
 * return the member as read, and only the descriptors that set IsSettable override SetValue.
 * KeyId, ItemId, Uuid, EventProperties, EventTags and Log are read-only and carry both ignore
 * flags; Context carries the same flags but can still be set.
 */
using System;
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Among the settable members, only Subtitles, ArtistCredits, Id and Context leave the last
    /// base argument at its default. Exactly those four assign through RequireReference, while the
    /// settable members that pass true assign with an `as` cast.
    /// </summary>
    public class CreditsObjectDescriptor_Subtitles_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_Subtitles_Property(IZTypeMap typeMap) : base(typeMap, "Subtitles", "subtitles", typeof(List<string>), default, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // The `as` cast yields null for any object that is not a Credits, and the `??` turns
            // that into a NullReferenceException naming the real runtime type. If o itself is
            // null, o.GetType() throws a NullReferenceException before the message is built. Every
            // getter and setter in this file uses the same guard.
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Subtitles;
        }

        /// <summary>
        /// The value goes through RequireReference&lt;List&lt;string&gt;&gt;, labelled with the
        /// member name, instead of the `as` cast the string setters use. An `as` cast would quietly
        /// turn a value of another type into null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Subtitles = val.RequireReference<List<string>>("Subtitles");
        }
    }

    /// <summary>
    /// ComposerText, LyricistText, Rights, PrimaryArtistSlug and PrimaryArtistName are built the
    /// same way: a string type, an empty string set, true as the last argument, and settable.
    /// </summary>
    public class CreditsObjectDescriptor_ComposerText_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_ComposerText_Property(IZTypeMap typeMap) : base(typeMap, "ComposerText", "composerText", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ComposerText;
        }

        /// <summary>
        /// `val as string` stores null both when val is null and when val is some other type. For
        /// example, writing a boxed 5 clears ComposerText and raises no error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ComposerText = val as string;
        }
    }

    public class CreditsObjectDescriptor_LyricistText_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_LyricistText_Property(IZTypeMap typeMap) : base(typeMap, "LyricistText", "lyricistText", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).LyricistText;
        }

        /// <summary>
        /// Same `as string` rule as ComposerText: a non-string value clears LyricistText.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).LyricistText = val as string;
        }
    }

    public class CreditsObjectDescriptor_Rights_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_Rights_Property(IZTypeMap typeMap) : base(typeMap, "Rights", "rights", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Rights;
        }

        /// <summary>
        /// A null or non-string value leaves Rights null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Rights = val as string;
        }
    }

    public class CreditsObjectDescriptor_PrimaryArtistSlug_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_PrimaryArtistSlug_Property(IZTypeMap typeMap) : base(typeMap, "PrimaryArtistSlug", "primaryArtistSlug", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).PrimaryArtistSlug;
        }

        /// <summary>
        /// PrimaryArtistSlug and PrimaryArtistName each have their own setter, so writing one
        /// through its descriptor leaves the other unchanged.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).PrimaryArtistSlug = val as string;
        }
    }

    public class CreditsObjectDescriptor_PrimaryArtistName_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_PrimaryArtistName_Property(IZTypeMap typeMap) : base(typeMap, "PrimaryArtistName", "primaryArtistName", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).PrimaryArtistName;
        }

        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).PrimaryArtistName = val as string;
        }
    }

    public class CreditsObjectDescriptor_ArtistCredits_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The string set holds a single element, `default` for string, which is null; most
        /// descriptors in this file pass an empty set. The GetArtistCredits method descriptor
        /// passes the same one-null set.
        /// </summary>
        public CreditsObjectDescriptor_ArtistCredits_Property(IZTypeMap typeMap) : base(typeMap, "ArtistCredits", "artistCredits", typeof(List<CreditTo>), default, new HashSet<string>() { default }, default, default)
        {
            this.IsSettable = true;
            // ArtistCredits is the only descriptor in this file that names a child property and a
            // delete behavior. It pairs the list with the property called Credits and marks it
            // ApiDeleteBehavior.Cascade.
            this.ChildPropertyName = "Credits";
            this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ArtistCredits;
        }

        /// <summary>
        /// The list goes through RequireReference rather than `as`, like Subtitles.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ArtistCredits = val.RequireReference<List<CreditTo>>("ArtistCredits");
        }
    }

    public class CreditsObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Score and ScoreId are described separately, each with its own getter and setter. Writing
        /// one through its descriptor does not touch the other here.
        /// </summary>
        public CreditsObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(Score), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Score;
        }

        /// <summary>
        /// `as Score` stores null for a null val or for a val of any other type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Score = val as Score;
        }
    }

    public class CreditsObjectDescriptor_ScoreId_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_ScoreId_Property(IZTypeMap typeMap) : base(typeMap, "ScoreId", "scoreId", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ScoreId;
        }

        /// <summary>
        /// ScoreId follows the `as string` rule, so a non-string value clears it.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ScoreId = val as string;
        }
    }

    public class CreditsObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Id is settable and inherited, but unlike KeyId, ItemId and Uuid it carries neither
        /// ignore flag.
        /// </summary>
        public CreditsObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Id;
        }

        /// <summary>
        /// The new Id goes through RequireReference&lt;string&gt; rather than `as string`.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Id = val.RequireReference<string>("Id");
        }
    }

    /// <summary>
    /// KeyId, ItemId, Uuid, EventProperties, EventTags and Log override only GetValue and never set
    /// IsSettable. They can be read through their descriptors but have no setter of their own here.
    /// </summary>
    public class CreditsObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId passes true as the last base argument, while ItemId, Uuid, EventProperties,
        /// EventTags and Log pass the default.
        /// </summary>
        public CreditsObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).KeyId;
        }
    }

    public class CreditsObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).ItemId;
        }
    }

    public class CreditsObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Uuid;
        }
    }

    public class CreditsObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags are both typed Dictionary&lt;string, object&gt; and carry
        /// identical flags.
        /// </summary>
        public CreditsObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).EventProperties;
        }
    }

    public class CreditsObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).EventTags;
        }
    }

    public class CreditsObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The member type passed to the base is the IZLogger interface rather than a concrete
        /// logger class.
        /// </summary>
        public CreditsObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Log;
        }
    }

    public class CreditsObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public CreditsObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZContext), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            // Context is the only member here that carries both ignore flags and is also settable.
            // It can be assigned through SetValue even though it is excluded in both directions.
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Context;
        }

        /// <summary>
        /// The context goes through RequireReference&lt;IZContext&gt; rather than an `as` cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Context = val.RequireReference<IZContext>("Context");
        }
    }

    public class CreditsObjectDescriptor_GetArtistCredits_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Declared as an ApiExecutionType.Query with an empty parameter list, and CreditTo[] as
        /// its return type.
        /// </summary>
        public CreditsObjectDescriptor_GetArtistCredits_Method(IZTypeMap typeMap) : base(typeMap, "GetArtistCredits", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(CreditTo[]), new HashSet<string>() { default }, default, default)
        {
        }

        /// <summary>
        /// Invoke ignores both the context and args, so any arguments supplied are dropped. It
        /// returns whatever Credits.GetArtistCredits gives as object. A target that is not a
        /// Credits throws just as the getters do.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            return (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).GetArtistCredits();
        }
    }
}
