/*
 * Describes the members of ScorePart to the IZ type map, using one ZPropertyDescriptor subclass
 * per property and one ZMethodDescriptor for GetStaves. Each constructor passes the base class a
 * fixed set of values: the member name, a camel-case name, the declared CLR type, a default value,
 * a tag set, a defaulted argument and a final flag. It then switches on flags such as IsSettable,
 * IsInputIgnored, IsOutputIgnored, ChildPropertyName or IsInherited. Reads go through GetValue,
 * writes through SetValue and calls through Invoke. Each of these casts the target to ScorePart
 * before touching the member. None of the classes declare fields of their own.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Files;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes ScorePart.History as a settable list with an empty tag set; its writes go through
    /// RequireReference rather than a plain as cast.
    /// </summary>
    public class ScorePartObjectDescriptor_History_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Base arguments, in order, are: type map, member name, camel-case name, declared type,
        /// default (null here), tags, a defaulted argument, and a final flag. Across this file the
        /// final flag is false on every setter that uses RequireReference and true on every setter
        /// that uses an as cast, so keep the two in step when adding a property.
        /// </summary>
        public ScorePartObjectDescriptor_History_Property(IZTypeMap typeMap) : base(typeMap, "History", @"history", typeof(List<UserScoreHistory>), default(object), new HashSet<string>() {}, default, false)
        {
            // IsSettable is switched on only in constructors whose class also overrides SetValue;
            // the getter-only descriptors below leave it untouched.
            IsSettable = true;
        }

        /// <summary>
        /// The as cast yields null for any object that is not a ScorePart, and the ?? then throws
        /// with the runtime type in the message. If o itself is null, evaluating o.GetType() for
        /// that message throws first, so the caller gets the runtime's own NullReferenceException
        /// without the text. Every GetValue, SetValue and Invoke in this file uses this same guard.
        /// </summary>
        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).History;
        /// <summary>
        /// History receives whatever RequireReference returns for the value, with the name
        /// "History" passed alongside it, so any checking of the incoming value happens in that
        /// call and not here.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).History = ZTypeDescriptor.RequireReference<List<UserScoreHistory>>(val, "History");
    }

    /// <summary>
    /// PrimaryStaff, like every descriptor with both ignore flags on except Context, overrides only
    /// GetValue and has no SetValue.
    /// </summary>
    public class ScorePartObjectDescriptor_PrimaryStaff_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_PrimaryStaff_Property(IZTypeMap typeMap) : base(typeMap, "PrimaryStaff", @"primaryStaff", typeof(Staff), default(object), new HashSet<string>() {}, default, false)
        {
            // Wherever IsInputIgnored is set in this file, IsOutputIgnored is set with it; no
            // descriptor turns on one without the other.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).PrimaryStaff;
    }

    public class ScorePartObjectDescriptor_SecondaryStaff_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as PrimaryStaff except for the final base argument, which is true. KeyId is
        /// the only other getter-only descriptor that passes true there.
        /// </summary>
        public ScorePartObjectDescriptor_SecondaryStaff_Property(IZTypeMap typeMap) : base(typeMap, "SecondaryStaff", @"secondaryStaff", typeof(Staff), default(object), new HashSet<string>() {}, default, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).SecondaryStaff;
    }

    public class ScorePartObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default is the long literal 0L to match typeof(long). A boxed int 0 and a boxed long
        /// 0 are not equal under object.Equals, so the literal's type must follow the declared
        /// type.
        /// </summary>
        public ScorePartObjectDescriptor_BeatDuration_Property(IZTypeMap typeMap) : base(typeMap, "BeatDuration", @"beatDuration", typeof(long), 0L, new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).BeatDuration;
    }

    public class ScorePartObjectDescriptor_BeatNumber_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Mirrors BeatDuration: a getter-only long with default 0L and both ignore flags set.
        /// </summary>
        public ScorePartObjectDescriptor_BeatNumber_Property(IZTypeMap typeMap) : base(typeMap, "BeatNumber", @"beatNumber", typeof(long), 0L, new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).BeatNumber;
    }

    public class ScorePartObjectDescriptor_Segments_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Tagged "Score". TrainingPlan, CoverImageFile, Spans, Tempos, Keys and the GetStaves
        /// method carry the same tag, and the strings are handed to the base unchanged.
        /// </summary>
        public ScorePartObjectDescriptor_Segments_Property(IZTypeMap typeMap) : base(typeMap, "Segments", @"segments", typeof(List<ScoreSegment>), default(object), new HashSet<string>() {@"Score"}, default, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Segments;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Segments = ZTypeDescriptor.RequireReference<List<ScoreSegment>>(val, "Segments");
    }

    public class ScorePartObjectDescriptor_TrainingPlan_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The plan object is tagged "Score" while its TrainingPlanId companion is tagged "Full",
        /// so the object and its id sit in different tag sets.
        /// </summary>
        public ScorePartObjectDescriptor_TrainingPlan_Property(IZTypeMap typeMap) : base(typeMap, "TrainingPlan", @"trainingPlan", typeof(ScorePartTrainingPlan), default(object), new HashSet<string>() {@"Score"}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).TrainingPlan;
        /// <summary>
        /// The as cast turns null, or a value of any other type, into null, so a wrong-typed write
        /// clears TrainingPlan rather than throwing.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).TrainingPlan = val as ScorePartTrainingPlan;
    }

    public class ScorePartObjectDescriptor_TrainingPlanId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Tagged "Full", as are Page, PageId and ParentUuid; no other member in this file uses
        /// that tag.
        /// </summary>
        public ScorePartObjectDescriptor_TrainingPlanId_Property(IZTypeMap typeMap) : base(typeMap, "TrainingPlanId", @"trainingPlanId", typeof(string), default(object), new HashSet<string>() {@"Full"}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).TrainingPlanId;
        /// <summary>
        /// Any value that is not a string, for example a boxed number, is stored as null.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).TrainingPlanId = val as string;
    }

    public class ScorePartObjectDescriptor_CoverImageFileId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike TrainingPlanId, this id carries no tag at all, while the DataFile object it pairs
        /// with is tagged "Score".
        /// </summary>
        public ScorePartObjectDescriptor_CoverImageFileId_Property(IZTypeMap typeMap) : base(typeMap, "CoverImageFileId", @"coverImageFileId", typeof(string), default(object), new HashSet<string>() {}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).CoverImageFileId;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).CoverImageFileId = val as string;
    }

    public class ScorePartObjectDescriptor_CoverImageFile_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_CoverImageFile_Property(IZTypeMap typeMap) : base(typeMap, "CoverImageFile", @"coverImageFile", typeof(DataFile), default(object), new HashSet<string>() {@"Score"}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).CoverImageFile;
        /// <summary>
        /// The cast accepts a DataFile or any subclass of it; anything else becomes null.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).CoverImageFile = val as DataFile;
    }

    public class ScorePartObjectDescriptor_IntroLevelsVal_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared as int? with a null default; it is the only nullable value type among these
        /// descriptors.
        /// </summary>
        public ScorePartObjectDescriptor_IntroLevelsVal_Property(IZTypeMap typeMap) : base(typeMap, "IntroLevelsVal", @"introLevelsVal", typeof(int?), default(object), new HashSet<string>() {}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).IntroLevelsVal;
        /// <summary>
        /// as int? succeeds only for a boxed int or null. A boxed 3 stores 3, while a boxed 3L (a
        /// long) or the string "3" stores null.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).IntroLevelsVal = val as int?;
    }

    public class ScorePartObjectDescriptor_MelodyVoices_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A settable List&lt;ushort&gt;. MelodyVoicesStr is a separate settable string, and
        /// AllVoices and BassVoices are getter-only lists of the same element type; none of these
        /// descriptors references another.
        /// </summary>
        public ScorePartObjectDescriptor_MelodyVoices_Property(IZTypeMap typeMap) : base(typeMap, "MelodyVoices", @"melodyVoices", typeof(List<ushort>), default(object), new HashSet<string>() {}, default, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).MelodyVoices;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).MelodyVoices = ZTypeDescriptor.RequireReference<List<ushort>>(val, "MelodyVoices");
    }

    public class ScorePartObjectDescriptor_MelodyVoicesStr_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Being a string, it takes the as-cast setter and the true final flag, unlike the
        /// list-typed MelodyVoices.
        /// </summary>
        public ScorePartObjectDescriptor_MelodyVoicesStr_Property(IZTypeMap typeMap) : base(typeMap, "MelodyVoicesStr", @"melodyVoicesStr", typeof(string), default(object), new HashSet<string>() {}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).MelodyVoicesStr;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).MelodyVoicesStr = val as string;
    }

    public class ScorePartObjectDescriptor_AllVoices_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// AllVoices and BassVoices are getter-only lists of ushort, so only GetValue is available
        /// on them.
        /// </summary>
        public ScorePartObjectDescriptor_AllVoices_Property(IZTypeMap typeMap) : base(typeMap, "AllVoices", @"allVoices", typeof(List<ushort>), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).AllVoices;
    }

    public class ScorePartObjectDescriptor_BassVoices_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_BassVoices_Property(IZTypeMap typeMap) : base(typeMap, "BassVoices", @"bassVoices", typeof(List<ushort>), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).BassVoices;
    }

    public class ScorePartObjectDescriptor_Page_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Besides being settable and tagged "Full", Page sets ChildPropertyName and
        /// ChildDeleteBehavior. No other descriptor in this file sets either of them.
        /// </summary>
        public ScorePartObjectDescriptor_Page_Property(IZTypeMap typeMap) : base(typeMap, "Page", @"page", typeof(WebPageContent), default(object), new HashSet<string>() {@"Full"}, default, true)
        {
            IsSettable = true;
            // This is a string literal rather than nameof, so the compiler does not check it
            // against any member.
            ChildPropertyName = @"ScorePart";
            // Cascade is the delete behaviour recorded on this descriptor; it is the only
            // ApiDeleteBehavior value used here.
            ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Page;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Page = val as WebPageContent;
    }

    public class ScorePartObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Tagged "Full" like Page, so this object and its id share a tag set, unlike the
        /// training-plan and cover-image pairs.
        /// </summary>
        public ScorePartObjectDescriptor_PageId_Property(IZTypeMap typeMap) : base(typeMap, "PageId", @"pageId", typeof(string), default(object), new HashSet<string>() {@"Full"}, default, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).PageId;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).PageId = val as string;
    }

    public class ScorePartObjectDescriptor_Spans_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Tagged "Score" and written through RequireReference, the same pattern as Tempos and Keys
        /// below.
        /// </summary>
        public ScorePartObjectDescriptor_Spans_Property(IZTypeMap typeMap) : base(typeMap, "Spans", @"spans", typeof(List<ScorePartSpan>), default(object), new HashSet<string>() {@"Score"}, default, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Spans;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Spans = ZTypeDescriptor.RequireReference<List<ScorePartSpan>>(val, "Spans");
    }

    public class ScorePartObjectDescriptor_Changes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Changes has an empty tag set, unlike the Spans, Tempos and Keys lists around it.
        /// </summary>
        public ScorePartObjectDescriptor_Changes_Property(IZTypeMap typeMap) : base(typeMap, "Changes", @"changes", typeof(List<ScorePartChange>), default(object), new HashSet<string>() {}, default, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Changes;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Changes = ZTypeDescriptor.RequireReference<List<ScorePartChange>>(val, "Changes");
    }

    public class ScorePartObjectDescriptor_Tempos_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_Tempos_Property(IZTypeMap typeMap) : base(typeMap, "Tempos", @"tempos", typeof(List<ScoreTempo>), default(object), new HashSet<string>() {@"Score"}, default, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Tempos;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Tempos = ZTypeDescriptor.RequireReference<List<ScoreTempo>>(val, "Tempos");
    }

    public class ScorePartObjectDescriptor_Keys_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_Keys_Property(IZTypeMap typeMap) : base(typeMap, "Keys", @"keys", typeof(List<ScoreKey>), default(object), new HashSet<string>() {@"Score"}, default, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Keys;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Keys = ZTypeDescriptor.RequireReference<List<ScoreKey>>(val, "Keys");
    }

    public class ScorePartObjectDescriptor_PracticeKeySignatures_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A getter-only list of KeySignature with both ignore flags set and no tag.
        /// </summary>
        public ScorePartObjectDescriptor_PracticeKeySignatures_Property(IZTypeMap typeMap) : base(typeMap, "PracticeKeySignatures", @"practiceKeySignatures", typeof(List<KeySignature>), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).PracticeKeySignatures;
    }

    public class ScorePartObjectDescriptor_ChunkCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default is the int literal 0 to match typeof(int), in contrast to the 0L used for
        /// the long properties above.
        /// </summary>
        public ScorePartObjectDescriptor_ChunkCount_Property(IZTypeMap typeMap) : base(typeMap, "ChunkCount", @"chunkCount", typeof(int), 0, new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).ChunkCount;
    }

    /// <summary>
    /// MeasureRange is getter-only with a null default; ChunkCount above and this descriptor are
    /// the last read-only members before the inherited ones.
    /// </summary>
    public class ScorePartObjectDescriptor_MeasureRange_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_MeasureRange_Property(IZTypeMap typeMap) : base(typeMap, "MeasureRange", @"measureRange", typeof(MeasureRange), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).MeasureRange;
    }

    public class ScorePartObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ParentUuid and Context are the only descriptors that are both settable and flagged
        /// IsInherited. Although its type is string, its setter uses RequireReference and passes
        /// false as the final flag.
        /// </summary>
        public ScorePartObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap) : base(typeMap, "ParentUuid", @"parentUuid", typeof(string), default(object), new HashSet<string>() {@"Full"}, default, false)
        {
            IsSettable = true;
            // Every descriptor from here to the end of the file sets IsInherited, and none before
            // this point does.
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).ParentUuid;
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).ParentUuid = ZTypeDescriptor.RequireReference<string>(val, "ParentUuid");
    }

    public class ScorePartObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// This is a getter-only string that passes true as the final base argument, while ItemId
        /// and Uuid below pass false.
        /// </summary>
        public ScorePartObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", @"keyId", typeof(string), default(object), new HashSet<string>() {}, default, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).KeyId;
    }

    public class ScorePartObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", @"itemId", typeof(string), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).ItemId;
    }

    public class ScorePartObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", @"uuid", typeof(string), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Uuid;
    }

    public class ScorePartObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags both declare Dictionary&lt;string, object&gt;, and only
        /// their names and getters differ.
        /// </summary>
        public ScorePartObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", @"eventProperties", typeof(Dictionary<string, object>), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).EventProperties;
    }

    public class ScorePartObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ScorePartObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", @"eventTags", typeof(Dictionary<string, object>), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).EventTags;
    }

    public class ScorePartObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Exposes the object's IZLogger as a getter-only, inherited member.
        /// </summary>
        public ScorePartObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", @"log", typeof(IZLogger), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Log;
    }

    public class ScorePartObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Context is the only descriptor that has both ignore flags on and IsSettable on, so
        /// SetValue exists even though input and output are flagged as ignored.
        /// </summary>
        public ScorePartObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", @"context", typeof(IZContext), default(object), new HashSet<string>() {}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Context;
        /// <summary>
        /// The incoming value goes through RequireReference with the label "Context", and its
        /// result replaces the object's context.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }

    public class ScorePartObjectDescriptor_GetStaves_Method : ZMethodDescriptor
    {
        /// <summary>
        /// Describes GetStaves as an ApiExecutionType.Query method with an empty parameter list and
        /// a Staff[] result, tagged "Score".
        /// </summary>
        public ScorePartObjectDescriptor_GetStaves_Method(IZTypeMap typeMap) : base(typeMap, @"GetStaves", ApiExecutionType.Query, new List<ZParameterDescriptor>() {}, typeof(Staff[]), new HashSet<string>() {@"Score"}, default, false)
        {
        }

        /// <summary>
        /// Both context and args are unused, so any arguments passed through params are dropped
        /// without a check, and the array from GetStaves comes back typed as object.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args) => ((o as ScorePart) ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(ScorePart)}")).GetStaves();
    }
}
