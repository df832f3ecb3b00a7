/*
 * Exposes members of Song to the IZ type map through one descriptor class per property or method,
 * each built from the shared typeMap plus a name, a camel-case name, a CLR type, a default value,
 * a set of names, a null authorizer and a boolean flag. Property descriptors read a Song in
 * GetValue and, where they override it, write one in SetValue. Method descriptors call Song in
 * Invoke and hand back its task without awaiting it. Every accessor first narrows the incoming
 * object with `as Song` and throws NullReferenceException for any other type, so each descriptor
 * works on Song instances only. Value-type setters turn null into a fixed fallback, while
 * reference-type setters use either an `as` cast or ZTypeDescriptor.RequireReference.
 */
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs;
using Veldetro.Core.Sounds;
using Veldetro.Core.Users;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Files;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Genres and Context are the only Song descriptors here that are both settable and flagged as
    /// ignored for input and output.
    /// </summary>
    public class SongObjectDescriptor_Genres_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Registers "Genres" with type MusicGenre but a null default, so the registered default
        /// differs from the MusicGenre.Unknown that SetValue stores for null.
        /// </summary>
        public SongObjectDescriptor_Genres_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Genres", "genres", typeof(MusicGenre), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            // `as` yields null for a non-Song, which the ?? turns into a NullReferenceException
            // naming the real runtime type; when o itself is null, o.GetType() inside the message
            // throws a plain NullReferenceException first, so a caller sees that exception type in
            // both cases.
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.Genres;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // A null val falls back to MusicGenre.Unknown; any other val is unboxed as it is, with
            // no parsing, so a genre name passed as a string throws InvalidCastException.
            __typedValue.Genres = (
                MusicGenre
            )(val ?? (object)MusicGenre.Unknown);
        }
    }

    /// <summary>
    /// GenreVal sets neither ignore flag, unlike Genres, and is both settable and inherited.
    /// </summary>
    public class SongObjectDescriptor_GenreVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The boxed 0ul default has the property's exact type, ulong, so it equals what SetValue
        /// stores when given null.
        /// </summary>
        public SongObjectDescriptor_GenreVal_Property(IZTypeMap typeMap)
            :
            base(typeMap, "GenreVal", "genreVal", typeof(ulong), (object)0ul,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.GenreVal;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Null becomes 0ul; the unboxing cast accepts only a boxed ulong, so a boxed int 5
            // throws InvalidCastException and a caller has to pass 5ul.
            __typedValue.GenreVal = (
                ulong
            )(val ?? (object)0ul);
        }
    }

    /// <summary>
    /// Registered with a null default, although SetValue substitutes SongClassification.Music for
    /// null.
    /// </summary>
    public class SongObjectDescriptor_Classification_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_Classification_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Classification", "classification", typeof(SongClassification), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.Classification;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Null resets Classification to SongClassification.Music; other values are unboxed
            // directly, and a string is not parsed but throws InvalidCastException.
            __typedValue.Classification = (
                SongClassification
            )(val ?? (object)SongClassification.Music);
        }
    }

    /// <summary>
    /// User passes true as the last constructor argument, as do UserId, CoverImageFileId,
    /// CoverImageFile, DeletedAt and KeyId, while Genres, GenreVal, Classification and Id pass
    /// false.
    /// </summary>
    public class SongObjectDescriptor_User_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_User_Property(IZTypeMap typeMap)
            :
            base(typeMap, "User", "user", typeof(TuneUser), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.User;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // `as TuneUser` turns both null and a value of any other type into null, so a mistyped
            // value clears User without an exception.
            __typedValue.User = val as TuneUser;
        }
    }

    /// <summary>
    /// Of the Song properties, only UserId lists "Full" on its own in its name set; CoverImageFile
    /// lists three names and the rest pass an empty set.
    /// </summary>
    public class SongObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_UserId_Property(IZTypeMap typeMap)
            :
            base(typeMap, "UserId", "userId", typeof(string), (object)null,
                new HashSet<string> { "Full" },
                (IApiAuthorize)null,
                true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.UserId;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Same `as` rule as User: a non-string value, for example a boxed int, leaves UserId
            // null rather than being converted with ToString.
            __typedValue.UserId = val as string;
        }
    }

    public class SongObjectDescriptor_CoverImageFileId_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_CoverImageFileId_Property(IZTypeMap typeMap)
            :
            base(typeMap, "CoverImageFileId", "coverImageFileId", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.CoverImageFileId;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // A non-string value clears the id to null instead of throwing.
            __typedValue.CoverImageFileId = val as string;
        }
    }

    /// <summary>
    /// Its name set {"Score", "Lite", "Full"} is the same as the one on the GetCoverImageFile
    /// method descriptor, so the property and the method are registered under the same three names.
    /// </summary>
    public class SongObjectDescriptor_CoverImageFile_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_CoverImageFile_Property(IZTypeMap typeMap)
            :
            base(typeMap, "CoverImageFile", "coverImageFile", typeof(DataFile), (object)null,
                new HashSet<string> { "Score", "Lite", "Full" },
                (IApiAuthorize)null,
                true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.CoverImageFile;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // `as DataFile` also accepts instances of types derived from DataFile; anything else,
            // including a file id string, becomes null.
            __typedValue.CoverImageFile = val as DataFile;
        }
    }

    public class SongObjectDescriptor_DeletedAt_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_DeletedAt_Property(IZTypeMap typeMap)
            :
            base(typeMap, "DeletedAt", "deletedAt", typeof(System.DateTime?), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                true)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Returns a boxed DateTime when a value is present and null when DeletedAt has none,
            // because boxing an empty Nullable<DateTime> produces null.
            return __typedValue.DeletedAt;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // `as System.DateTime?` unboxes a boxed DateTime and maps null or any other type, such
            // as a date string, to null, which clears DeletedAt.
            __typedValue.DeletedAt = val as System.DateTime?;
        }
    }

    /// <summary>
    /// Id and Context are the two Song setters that pass the value, together with the property
    /// name, through ZTypeDescriptor.RequireReference instead of an `as` cast.
    /// </summary>
    public class SongObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_Id_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Id", "id", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.Id;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // The trailing ! is the null-forgiving operator; it only silences compiler nullability
            // warnings and adds no runtime check, so any handling of null comes from
            // RequireReference.
            __typedValue.Id = ZTypeDescriptor.RequireReference<string>(val, "Id")!;
        }
    }

    /// <summary>
    /// KeyId, ItemId and Uuid share a read-only shape: no SetValue override, IsSettable left unset
    /// and both ignore flags on; KeyId differs only in passing true as the last constructor
    /// argument.
    /// </summary>
    public class SongObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            :
            base(typeMap, "KeyId", "keyId", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.KeyId;
        }
    }

    /// <summary>
    /// Same read-only, ignored shape as KeyId, but with false as the last constructor argument.
    /// </summary>
    public class SongObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            :
            base(typeMap, "ItemId", "itemId", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.ItemId;
        }
    }

    public class SongObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Uuid", "uuid", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.Uuid;
        }
    }

    /// <summary>
    /// EventProperties and EventTags are read-only, ignored descriptors typed Dictionary&lt;string,
    /// object&gt;, with no SetValue override.
    /// </summary>
    public class SongObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            :
            base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // The explicit cast passes null through but throws InvalidCastException if the
            // run-time value is not a Dictionary<string, object>, for instance another IDictionary
            // implementation.
            return (Dictionary<string, object>
            )__typedValue.EventProperties;
        }
    }

    public class SongObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            :
            base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Same cast as EventProperties: null passes through and any non-Dictionary value
            // throws InvalidCastException.
            return (Dictionary<string, object>
            )__typedValue.EventTags;
        }
    }

    /// <summary>
    /// Log exposes the Song's IZLogger for reading only; there is no SetValue override, and both
    /// ignore flags are set.
    /// </summary>
    public class SongObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_Log_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Log", "log", typeof(IZLogger), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.Log;
        }
    }

    public class SongObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public SongObjectDescriptor_Context_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Context", "context", typeof(IZContext), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            return __typedValue.Context;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Unlike Log, the context can be replaced through this descriptor, and the value goes
            // through RequireReference keyed by "Context" rather than an `as` cast.
            __typedValue.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context")!;
        }
    }

    /// <summary>
    /// Registered as ApiExecutionType.Query with an empty parameter list and the names "Score" and
    /// "Lite"; compared with GetCoverImageFile it leaves out "Full" and passes false as the last
    /// argument.
    /// </summary>
    public class SongObjectDescriptor_GetScores_Method : ZMethodDescriptor
    {
        public SongObjectDescriptor_GetScores_Method(IZTypeMap typeMap)
            :
            base(
                typeMap,
                "GetScores",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor>(),
                typeof(Score[]),
                new HashSet<string>
                {
                    "Score", "Lite"
                },
                (IApiAuthorize)null,
                false)
        {
        }

        /// <summary>
        /// Invoke ignores both context and args, so any arguments a caller supplies are dropped.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // The cast applies to GetScores' return value, so Invoke returns the unawaited
            // Task<Score[]> while the descriptor declares Score[]; whoever calls Invoke has to
            // await the task to get the array.
            return (System.Threading.Tasks.Task<Score[]>
            )__typedValue.GetScores(
            );
        }
    }

    public class SongObjectDescriptor_GetCoverImageFile_Method : ZMethodDescriptor
    {
        public SongObjectDescriptor_GetCoverImageFile_Method(IZTypeMap typeMap)
            :
            base(
                typeMap,
                "GetCoverImageFile",
                ApiExecutionType.Query,
                new List<ZParameterDescriptor>(),
                typeof(DataFile),
                new HashSet<string>
                {
                    "Score", "Lite", "Full"
                },
                (IApiAuthorize)null,
                true)
        {
        }

        public override object Invoke(IZContext context, object o, params object[] args)
        {
            var __typedValue = (
                o as Song
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a Song");

            // Returns the Task<DataFile> itself; the registered return type is DataFile, so the
            // caller must await the task to reach the file.
            return (System.Threading.Tasks.Task<DataFile>
            )__typedValue.GetCoverImageFile(
            );
        }
    }
}
