/*
 * Describes the Lesson type to the type map. The LessonObjectDescriptor constructor registers one
 * property descriptor per Lesson member and then four method descriptors. Each property class
 * below reads one Lesson member and, where it is settable, writes it. Every accessor rejects an
 * object that is not a Lesson with a NullReferenceException naming its runtime type. Setters
 * convert the untyped value in one of three ways: settable reference members without a trailing
 * true use RequireReference, members passing that trailing true use an as-cast that turns
 * mismatches into null, and enums and the byte priority use a cast with a named fallback for null.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.Engagement;
using Veldetro.Core.Files;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Sounds;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    public class LessonObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// nameof(Lesson) follows a rename of the class automatically, while "LessonInput" is a
        /// literal and would not.
        /// </summary>
        public LessonObjectDescriptor(IZTypeMap typeMap) : base(typeMap, nameof(Lesson), "LessonInput", typeof(Lesson), false, false, 0)
        {
            // Each descriptor class only takes effect through this descriptor once it has a
            // LoadProperty or LoadMethod call here. Adding a member to Lesson therefore needs both
            // a new class and a new line in this list. All instances share the typeMap that was
            // passed in.
            LoadProperty(new LessonObjectDescriptor_Slug_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_InstrumentType_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_WebPageContent_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_WebPageContentId_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Steps_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_CoverImageFileId_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_CoverImageFile_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_CoverImagePath_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_About_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_OnboardingGoals_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_OnboardingLevels_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_OnboardingGenres_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_OnboardingPriority_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_SkillLevel_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Popularity_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Difficulty_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_CompletePageContent_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_CompletePageContentId_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new LessonObjectDescriptor_Context_Property(typeMap));
            // The four method descriptors are loaded after every property has been loaded.
            LoadMethod(new LessonObjectDescriptor_GetWebPageContent_Method(typeMap));
            LoadMethod(new LessonObjectDescriptor_GetSteps_Method(typeMap));
            LoadMethod(new LessonObjectDescriptor_GetCoverImageFile_Method(typeMap));
            LoadMethod(new LessonObjectDescriptor_GetCompletePageContent_Method(typeMap));
        }
    }

    public class LessonObjectDescriptor_Slug_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Slug is read-only here: it has no SetValue override and no IsSettable, and it carries
        /// both ignore flags.
        /// </summary>
        public LessonObjectDescriptor_Slug_Property(IZTypeMap typeMap) : base(typeMap, "Slug", "slug", typeof(string), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            // This is the same guard used by every accessor in this file. A non-Lesson argument
            // throws NullReferenceException with its type in the message. A null argument throws
            // from o.GetType() before the message exists.
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.Slug;
        }
    }

    public class LessonObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), null, new HashSet<string> { }, null)
        {
            // Title sets IsSettable without either ignore flag, so this descriptor both reads and
            // writes it.
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.Title;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            t.Title = ZTypeDescriptor.RequireReference<string>(val, "Title");
        }
    }

    public class LessonObjectDescriptor_InstrumentType_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// No member named InstrumentType exists in this class, so nameof(InstrumentType) resolves
        /// to the enum type. It yields "InstrumentType", which also matches the Lesson member name.
        /// </summary>
        public LessonObjectDescriptor_InstrumentType_Property(IZTypeMap typeMap) : base(typeMap, nameof(InstrumentType), "instrumentType", typeof(InstrumentType), null, new HashSet<string> { }, null)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.InstrumentType;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Null maps to InstrumentType.Unknown. Any other value is unboxed to the enum, so
            // something like a string throws InvalidCastException instead of being ignored.
            t.InstrumentType = (InstrumentType)(val ?? InstrumentType.Unknown);
        }
    }

    public class LessonObjectDescriptor_WebPageContent_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// This set holds null and "Lite", unlike the empty sets used by most members.
        /// WebPageContentId and Steps use null and "Me", and CoverImageFile uses all three.
        /// </summary>
        public LessonObjectDescriptor_WebPageContent_Property(IZTypeMap typeMap) : base(typeMap, nameof(WebPageContent), "webPageContent", typeof(WebPageContent), null, new HashSet<string> { null, "Lite" }, null)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.WebPageContent;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Unlike CoverImageFile, which takes an as-cast, this reference member goes through
            // RequireReference under its own name.
            t.WebPageContent = ZTypeDescriptor.RequireReference<WebPageContent>(val, "WebPageContent");
        }
    }

    public class LessonObjectDescriptor_WebPageContentId_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_WebPageContentId_Property(IZTypeMap typeMap) : base(typeMap, "WebPageContentId", "webPageContentId", typeof(string), null, new HashSet<string> { null, "Me" }, null)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.WebPageContentId;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            t.WebPageContentId = ZTypeDescriptor.RequireReference<string>(val, "WebPageContentId");
        }
    }

    public class LessonObjectDescriptor_Steps_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Steps is typed as List&lt;LessonStep&gt; and is read and written as a whole list, not
        /// item by item.
        /// </summary>
        public LessonObjectDescriptor_Steps_Property(IZTypeMap typeMap) : base(typeMap, "Steps", "steps", typeof(List<LessonStep>), null, new HashSet<string> { null, "Me" }, null)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.Steps;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // The assignment replaces the list reference held by the Lesson with the one that was
            // passed in.
            t.Steps = ZTypeDescriptor.RequireReference<List<LessonStep>>(val, "Steps");
        }
    }

    public class LessonObjectDescriptor_CoverImageFileId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// This constructor passes the trailing true, like the other settable members whose setters
        /// use an as-cast.
        /// </summary>
        public LessonObjectDescriptor_CoverImageFileId_Property(IZTypeMap typeMap) : base(typeMap, "CoverImageFileId", "coverImageFileId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.CoverImageFileId;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Because this is an as-cast, null or any non-string clears CoverImageFileId instead
            // of throwing. For example, a boxed int 42 stores null.
            t.CoverImageFileId = val as string;
        }
    }

    public class LessonObjectDescriptor_CoverImageFile_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The set here holds null, "Lite" and "Me", the widest set in this file.
        /// </summary>
        public LessonObjectDescriptor_CoverImageFile_Property(IZTypeMap typeMap) : base(typeMap, "CoverImageFile", "coverImageFile", typeof(DataFile), null, new HashSet<string> { null, "Lite", "Me" }, null, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.CoverImageFile;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Any value that is not a DataFile, including null, sets CoverImageFile to null.
            // CoverImageFileId is a separate member and is not touched by this setter.
            t.CoverImageFile = val as DataFile;
        }
    }

    public class LessonObjectDescriptor_CoverImagePath_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// CoverImagePath and About both pass the trailing true but have no setter. Both ignore
        /// flags are set, so they are reachable through GetValue only.
        /// </summary>
        public LessonObjectDescriptor_CoverImagePath_Property(IZTypeMap typeMap) : base(typeMap, "CoverImagePath", "coverImagePath", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.CoverImagePath;
        }
    }

    public class LessonObjectDescriptor_About_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_About_Property(IZTypeMap typeMap) : base(typeMap, "About", "about", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.About;
        }
    }

    public class LessonObjectDescriptor_OnboardingGoals_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The four onboarding members are settable yet ignored for input and output, so SetValue
        /// can write them while they stay flagged out of both directions.
        /// </summary>
        public LessonObjectDescriptor_OnboardingGoals_Property(IZTypeMap typeMap) : base(typeMap, "OnboardingGoals", "onboardingGoals", typeof(OnboardingGoalFlags), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.OnboardingGoals;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Null becomes OnboardingGoalFlags.None. A non-null value must unbox to the flags
            // type, or the cast throws InvalidCastException.
            t.OnboardingGoals = (OnboardingGoalFlags)(val ?? OnboardingGoalFlags.None);
        }
    }

    public class LessonObjectDescriptor_OnboardingLevels_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_OnboardingLevels_Property(IZTypeMap typeMap) : base(typeMap, "OnboardingLevels", "onboardingLevels", typeof(OnboardingLevelFlags), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.OnboardingLevels;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Null becomes OnboardingLevelFlags.None, following the same pattern as the goals
            // setter.
            t.OnboardingLevels = (OnboardingLevelFlags)(val ?? OnboardingLevelFlags.None);
        }
    }

    public class LessonObjectDescriptor_OnboardingGenres_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_OnboardingGenres_Property(IZTypeMap typeMap) : base(typeMap, "OnboardingGenres", "onboardingGenres", typeof(MusicGenre), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.OnboardingGenres;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Null becomes MusicGenre.Unknown. Any other value is unboxed to MusicGenre.
            t.OnboardingGenres = (MusicGenre)(val ?? MusicGenre.Unknown);
        }
    }

    public class LessonObjectDescriptor_OnboardingPriority_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// This is the only constructor in the file with a non-null fifth argument: (byte)0, the
        /// same value the setter substitutes for null.
        /// </summary>
        public LessonObjectDescriptor_OnboardingPriority_Property(IZTypeMap typeMap) : base(typeMap, "OnboardingPriority", "onboardingPriority", typeof(byte), (byte)0, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.OnboardingPriority;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // Unboxing needs a boxed byte exactly. A boxed byte 3 stores 3, but a boxed int 3
            // throws InvalidCastException, so numeric input must already be a byte before it
            // reaches this setter.
            t.OnboardingPriority = (byte)(val ?? (byte)0);
        }
    }

    public class LessonObjectDescriptor_SkillLevel_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The type is SkillLevel?, so null is a valid stored value for this member.
        /// </summary>
        public LessonObjectDescriptor_SkillLevel_Property(IZTypeMap typeMap) : base(typeMap, nameof(SkillLevel), "skillLevel", typeof(SkillLevel?), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.SkillLevel;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // The as-cast yields null for null or for any value that is not a boxed SkillLevel,
            // clearing the level rather than throwing.
            t.SkillLevel = val as SkillLevel?;
        }
    }

    public class LessonObjectDescriptor_Popularity_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Popularity and Difficulty are both nullable shorts. Both pass the trailing true and are
        /// settable through as-casts.
        /// </summary>
        public LessonObjectDescriptor_Popularity_Property(IZTypeMap typeMap) : base(typeMap, "Popularity", "popularity", typeof(short?), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.Popularity;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // The as-cast accepts only a boxed short. A boxed int 5, as an int literal produces,
            // yields null, so Popularity becomes null rather than 5.
            t.Popularity = val as short?;
        }
    }

    public class LessonObjectDescriptor_Difficulty_Property : ZPropertyDescriptor
    {
        public LessonObjectDescriptor_Difficulty_Property(IZTypeMap typeMap) : base(typeMap, "Difficulty", "difficulty", typeof(short?), null, new HashSet<string> { }, null, true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.Difficulty;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            // This uses the same conversion as Popularity: a boxed short 2 stores 2, and anything
            // else stores null.
            t.Difficulty = val as short?;
        }
    }

    public class LessonObjectDescriptor_CompletePageContent_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// CompletePageContent mirrors WebPageContent, with the same type, the same null and "Lite"
        /// set, and a RequireReference setter.
        /// </summary>
        public LessonObjectDescriptor_CompletePageContent_Property(IZTypeMap typeMap) : base(typeMap, "CompletePageContent", "completePageContent", typeof(WebPageContent), null, new HashSet<string> { null, "Lite" }, null)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.CompletePageContent;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            t.CompletePageContent = ZTypeDescriptor.RequireReference<WebPageContent>(val, "CompletePageContent");
        }
    }

    public class LessonObjectDescriptor_CompletePageContentId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// CompletePageContentId mirrors WebPageContentId, with the same null and "Me" set.
        /// </summary>
        public LessonObjectDescriptor_CompletePageContentId_Property(IZTypeMap typeMap) : base(typeMap, "CompletePageContentId", "completePageContentId", typeof(string), null, new HashSet<string> { null, "Me" }, null)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.CompletePageContentId;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            t.CompletePageContentId = ZTypeDescriptor.RequireReference<string>(val, "CompletePageContentId");
        }
    }

    public class LessonObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The Lesson Id is settable and inherited and carries no ignore flags, matching the flags
        /// on the LessonChallenge Id descriptor.
        /// </summary>
        public LessonObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), null, new HashSet<string> { }, null)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.Id;
        }

        public override void SetValue(object o, object? val)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            t.Id = ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    public class LessonObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId passes the trailing true and is read-only and ignored for input and output, with
        /// the same flags as the LessonChallenge KeyId descriptor.
        /// </summary>
        public LessonObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string> { }, null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.KeyId;
        }
    }

    public class LessonObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ItemId carries the same flags as KeyId but leaves out the trailing true constructor
        /// argument.
        /// </summary>
        public LessonObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), null, new HashSet<string> { }, null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o)
        {
            if (!(o is Lesson t)) { throw new NullReferenceException($"{o.GetType()} is not a Lesson"); }

            return t.ItemId;
        }
    }

}
