/*
 * Builds the descriptor for Score: its constructor registers forty-eight property classes and then
 * four method classes with the base ZObjectDescriptor, all created with the same typeMap. Each
 * property class below casts the target to Score on every access and throws NullReferenceException
 * naming the runtime type when the cast fails. Unlike the ScoreKey setters, the string setters
 * here assign with 'as string', so a value of any other type is stored as null instead of being
 * rejected.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Score's descriptor carries both properties and methods; all LoadMethod calls come after the
    /// LoadProperty calls.
    /// </summary>
    public class ScoreObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Registered under 'Score' with input name 'ScoreInput' and the Score CLR type; the false,
        /// false and zero byte arguments are forwarded unchanged.
        /// </summary>
        public ScoreObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Score", "ScoreInput", typeof(global::Veldetro.Core.Songs.Scores.Score), false, false, (byte) 0)
        {
            this.LoadProperty(new ScoreObjectDescriptor_Slug_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_ArtistSlug_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Subtitle_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_MovementNumber_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_SkillLevel_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Popularity_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Difficulty_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_ArrangementKind_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_PrimaryArtist_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Credits_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Page_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_PageId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Song_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_SongId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_BeatDuration_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Parts_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_HasSwungBacking_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_SourceId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Source_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_File_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_FileId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_ReleasedVersionNumber_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_CreatedAt_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_UpdatedAt_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_GeneratedAt_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_SetLists_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_IsCatalogueManaged_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Title_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_About_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_License_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_AttributionLine_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Genres_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_GenreVal_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Classification_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_User_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_UserId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_CoverImageFileId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_CoverImageFile_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_CoverImagePath_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_DeletedAt_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new ScoreObjectDescriptor_Context_Property(typeMap));
            // Each method descriptor is constructed with the same typeMap as the properties.
            this.LoadMethod(new ScoreObjectDescriptor_GetCredits_Method(typeMap));
            this.LoadMethod(new ScoreObjectDescriptor_GetPage_Method(typeMap));
            this.LoadMethod(new ScoreObjectDescriptor_GetParts_Method(typeMap));
            this.LoadMethod(new ScoreObjectDescriptor_GetCoverImageFile_Method(typeMap));
        }
    }

    /// <summary>
    /// Slug is a settable string with no default that passes true as the last base argument, as do
    /// ArtistSlug and Subtitle.
    /// </summary>
    public class ScoreObjectDescriptor_Slug_Property : ZPropertyDescriptor
    {
        public ScoreObjectDescriptor_Slug_Property(IZTypeMap typeMap) : base(typeMap, "Slug", "slug", typeof(String), null, new HashSet<string>{}, null, true)
        {
            this.IsSettable = true;
        }

        /// <summary>
        /// GetValue is declared object?, so callers must be ready for null here.
        /// </summary>
        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).Slug;
        }

        /// <summary>
        /// 'val as string' yields null both when val is null and when it is not a string, so a
        /// boxed number such as 3 quietly clears Slug rather than raising an error.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).Slug = val as string;
        }
    }

    /// <summary>
    /// ArtistSlug has the same shape as Slug: settable, no default, empty tag set and true as the
    /// final argument.
    /// </summary>
    public class ScoreObjectDescriptor_ArtistSlug_Property : ZPropertyDescriptor
    {
        public ScoreObjectDescriptor_ArtistSlug_Property(IZTypeMap typeMap) : base(typeMap, "ArtistSlug", "artistSlug", typeof(String), null, new HashSet<string>{}, null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).ArtistSlug;
        }

        /// <summary>
        /// Same 'as string' rule: anything that is not a string writes null.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).ArtistSlug = val as string;
        }
    }

    /// <summary>
    /// Subtitle is the third nullable string with the true final argument; none of these three sets
    /// IsInherited or either ignored flag.
    /// </summary>
    public class ScoreObjectDescriptor_Subtitle_Property : ZPropertyDescriptor
    {
        public ScoreObjectDescriptor_Subtitle_Property(IZTypeMap typeMap) : base(typeMap, "Subtitle", "subtitle", typeof(String), null, new HashSet<string>{}, null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).Subtitle;
        }

        /// <summary>
        /// Writing null or a non-string clears Subtitle.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).Subtitle = val as string;
        }
    }

    /// <summary>
    /// MovementNumber is a settable unsigned 16-bit value defaulting to zero and, like the strings
    /// above, is not marked inherited.
    /// </summary>
    public class ScoreObjectDescriptor_MovementNumber_Property : ZPropertyDescriptor
    {
        public ScoreObjectDescriptor_MovementNumber_Property(IZTypeMap typeMap) : base(typeMap, "MovementNumber", "movementNumber", typeof(UInt16), (ushort) 0, new HashSet<string>{}, null, false)
        {
            this.IsSettable = true;
        }

        /// <summary>
        /// The ushort is boxed on return, and a failed cast takes the same exception path as the
        /// other getters.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).MovementNumber;
        }

        /// <summary>
        /// Null stores 0; a boxed ushort 2 stores 2, while a boxed int 2 fails unboxing with
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object? val)
        {
            (o as global::Veldetro.Core.Songs.Scores.Score ?? throw new NullReferenceException($"{o.GetType()} is not a Score")).MovementNumber = (ushort) (val ?? (ushort) 0);
        }
    }
}
