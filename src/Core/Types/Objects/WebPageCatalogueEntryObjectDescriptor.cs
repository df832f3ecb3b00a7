/*
 * Builds the type map description of WebPageCatalogueEntry: one object descriptor whose
 * constructor loads a property descriptor for each entry member, plus one small descriptor class
 * per member. Each property class below reads through GetValue and writes through SetValue, after
 * casting the target to WebPageCatalogueEntry and throwing a NullReferenceException naming the
 * runtime type on a mismatch. Setters fall into three groups. Non-optional reference members pass
 * through RequireReference with their name. Optional strings and dates use an as-cast, so any
 * other input becomes null. Value types substitute a default for null and then unbox. The final
 * base constructor argument is true exactly for the as-cast group.
 */
using System;
using static IZ.Core.Api.Types.ZTypeDescriptor;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using System.Collections.Generic;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The second name passed to the base differs from the first by an Input suffix, whereas
    /// WebPageActionType repeats a single name.
    /// </summary>
    public class WebPageCatalogueEntryObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Each LoadProperty call builds a fresh descriptor against the same typeMap this
        /// descriptor received, so every property resolves types through one map. A member with no
        /// LoadProperty line here is not registered by this constructor.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageCatalogueEntry", "WebPageCatalogueEntryInput", typeof(global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry), false)
        {
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_PublishedAt_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_ModifiedAt_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_PrimaryKeyword_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Keywords_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_RedirectToPath_Property(typeMap));
            // HasScore is loaded next to the numeric members Score through StrikingQueries. Those
            // members all default to 0, so a zero score and a missing score look alike unless
            // HasScore is read as well.
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_HasScore_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Impressions_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Clicks_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_CtrGap_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_StrikingQueries_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_HealthReasons_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_IsEditable_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Reason_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_SourceKind_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Submitter_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_SubmittedAt_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_KeywordVolume_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_IsNewPage_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_RevisionId_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_DraftTitle_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Change_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Uuid_Property(typeMap));
            // The last four lines load entry-specific descriptors for EventProperties, EventTags,
            // Log and Context. These are separate classes from the WebPageAction descriptors of
            // the same names.
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageCatalogueEntryObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A required string: settable, with no default and a final argument of false. SetValue
        /// routes the value through RequireReference&lt;string&gt; under the name PageId, instead
        /// of the null-tolerant as-cast used by optional strings such as PrimaryKeyword.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_PageId_Property(IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), default, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).PageId;

        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).PageId = RequireReference<string>(val, "PageId");
    }
    public class WebPageCatalogueEntryObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Follows the PageId pattern. Title is passed to RequireReference&lt;string&gt; under its
        /// own name, so a message tied to the name refers to Title.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), default, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Title;

        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Title = RequireReference<string>(val, "Title");
    }
    public class WebPageCatalogueEntryObjectDescriptor_PublishedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A nullable date. The final argument is true, matching a setter that accepts null.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_PublishedAt_Property(IZTypeMap typeMap) : base(typeMap, "PublishedAt", "publishedAt", typeof(DateTime?), default, new HashSet<string>(), null, true) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).PublishedAt;

        /// <summary>
        /// The as-cast yields null both for null and for anything that is not a boxed DateTime. A
        /// date sent as a string is therefore stored as null, not parsed.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).PublishedAt = val as DateTime?;
    }
    public class WebPageCatalogueEntryObjectDescriptor_ModifiedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A non-nullable DateTime with a final argument of false. Unlike PublishedAt, it cannot
        /// hold "no value".
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_ModifiedAt_Property(IZTypeMap typeMap) : base(typeMap, "ModifiedAt", "modifiedAt", typeof(DateTime), default, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).ModifiedAt;

        /// <summary>
        /// Null becomes default(DateTime), which is DateTime.MinValue. A boxed value of any other
        /// type makes the unboxing cast throw an InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).ModifiedAt = (DateTime)(val ?? default(DateTime));
    }
    public class WebPageCatalogueEntryObjectDescriptor_PrimaryKeyword_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An optional string, marked true in the final argument like PublishedAt.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_PrimaryKeyword_Property(IZTypeMap typeMap) : base(typeMap, "PrimaryKeyword", "primaryKeyword", typeof(string), default, new HashSet<string>(), null, true) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).PrimaryKeyword;

        /// <summary>
        /// The as-cast turns null or any non-string into null. A boxed number therefore clears the
        /// keyword instead of throwing.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).PrimaryKeyword = val as string;
    }
    public class WebPageCatalogueEntryObjectDescriptor_Keywords_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A list of strings with no default. It is not marked like the optional members, so the
        /// setter requires a reference.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Keywords_Property(IZTypeMap typeMap) : base(typeMap, "Keywords", "keywords", typeof(global::System.Collections.Generic.List<string>), default, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Keywords;

        /// <summary>
        /// Uses the same RequireReference path as PageId and Title, with List&lt;string&gt; as the
        /// type argument and Keywords as the name.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Keywords = RequireReference<global::System.Collections.Generic.List<string>>(val, "Keywords");
    }
    public class WebPageCatalogueEntryObjectDescriptor_RedirectToPath_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An optional string, handled the same way as PrimaryKeyword.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_RedirectToPath_Property(IZTypeMap typeMap) : base(typeMap, "RedirectToPath", "redirectToPath", typeof(string), default, new HashSet<string>(), null, true) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).RedirectToPath;

        /// <summary>
        /// A non-string or null input leaves RedirectToPath null, with no exception.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).RedirectToPath = val as string;
    }
    public class WebPageCatalogueEntryObjectDescriptor_HasScore_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default false given to the base is the same value SetValue uses for null.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_HasScore_Property(IZTypeMap typeMap) : base(typeMap, "HasScore", "hasScore", typeof(bool), false, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).HasScore;

        /// <summary>
        /// Null stores false, and a boxed true stores true. The cast unboxes, so the string "true"
        /// throws an InvalidCastException rather than being parsed.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).HasScore = (bool)(val ?? false);
    }
    public class WebPageCatalogueEntryObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// (double)0 is both the default given to the base and the fallback in SetValue, which
        /// keeps the two in step.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(double), (double)0, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Score;

        /// <summary>
        /// Unboxing needs an exact double. Null gives 0.0 and a boxed 3.5 gives 3.5, but a boxed
        /// int 3 throws an InvalidCastException instead of widening.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Score = (double)(val ?? (double)0);
    }
    public class WebPageCatalogueEntryObjectDescriptor_Impressions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An int counter whose default of (int)0 matches the null fallback in SetValue.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Impressions_Property(IZTypeMap typeMap) : base(typeMap, "Impressions", "impressions", typeof(int), (int)0, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Impressions;

        /// <summary>
        /// Null stores 0 and a boxed int 10 stores 10, but a boxed long 10 throws an
        /// InvalidCastException, because unboxing does not convert.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Impressions = (int)(val ?? (int)0);
    }
    public class WebPageCatalogueEntryObjectDescriptor_Clicks_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Same shape as Impressions: an int with a default of 0.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Clicks_Property(IZTypeMap typeMap) : base(typeMap, "Clicks", "clicks", typeof(int), (int)0, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Clicks;

        /// <summary>
        /// Same unboxing rule as Impressions, so callers must supply a boxed int or null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Clicks = (int)(val ?? (int)0);
    }
    public class WebPageCatalogueEntryObjectDescriptor_CtrGap_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A double with a default of 0, handled like Score.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_CtrGap_Property(IZTypeMap typeMap) : base(typeMap, "CtrGap", "ctrGap", typeof(double), (double)0, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).CtrGap;

        /// <summary>
        /// Null gives 0.0. A boxed float or int throws on unboxing, so the value must already be a
        /// double.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).CtrGap = (double)(val ?? (double)0);
    }
    public class WebPageCatalogueEntryObjectDescriptor_StrikingQueries_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Despite the plural name, the member is typed int with a default of 0, so it holds a
        /// number and not a collection.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_StrikingQueries_Property(IZTypeMap typeMap) : base(typeMap, "StrikingQueries", "strikingQueries", typeof(int), (int)0, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).StrikingQueries;

        /// <summary>
        /// Null stores 0, following the same int unboxing rule as Impressions.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).StrikingQueries = (int)(val ?? (int)0);
    }
    public class WebPageCatalogueEntryObjectDescriptor_HealthReasons_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A list of strings with no default, handled like Keywords.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_HealthReasons_Property(IZTypeMap typeMap) : base(typeMap, "HealthReasons", "healthReasons", typeof(global::System.Collections.Generic.List<string>), default, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).HealthReasons;

        /// <summary>
        /// Passed through RequireReference&lt;List&lt;string&gt;&gt; under the name HealthReasons.
        /// Unlike the optional strings, it has no silent null fallback in this setter.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).HealthReasons = RequireReference<global::System.Collections.Generic.List<string>>(val, "HealthReasons");
    }
    public class WebPageCatalogueEntryObjectDescriptor_IsEditable_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A bool with a default of false, matching the fallback in SetValue.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_IsEditable_Property(IZTypeMap typeMap) : base(typeMap, "IsEditable", "isEditable", typeof(bool), false, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).IsEditable;

        /// <summary>
        /// Null stores false. Any boxed non-bool throws an InvalidCastException on unboxing.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).IsEditable = (bool)(val ?? false);
    }
    public class WebPageCatalogueEntryObjectDescriptor_Reason_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An optional string, marked true in the final argument.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Reason_Property(IZTypeMap typeMap) : base(typeMap, "Reason", "reason", typeof(string), default, new HashSet<string>(), null, true) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Reason;

        /// <summary>
        /// Null or a non-string leaves Reason null, with no exception.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Reason = val as string;
    }
    public class WebPageCatalogueEntryObjectDescriptor_SourceKind_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An enum-typed member. The base receives default, which is the enum's zero value.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_SourceKind_Property(IZTypeMap typeMap) : base(typeMap, "SourceKind", "sourceKind", typeof(global::Veldetro.Core.WebPages.WebPageRevisionSource), default, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).SourceKind;

        /// <summary>
        /// Null falls back to WebPageRevisionSource.Unknown, while the base constructor got the
        /// enum's zero value. The two agree only if Unknown is zero.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).SourceKind = (global::Veldetro.Core.WebPages.WebPageRevisionSource)(val ?? global::Veldetro.Core.WebPages.WebPageRevisionSource.Unknown);
    }
    public class WebPageCatalogueEntryObjectDescriptor_Submitter_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An optional string, marked true in the final argument like Reason.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Submitter_Property(IZTypeMap typeMap) : base(typeMap, "Submitter", "submitter", typeof(string), default, new HashSet<string>(), null, true) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Submitter;

        /// <summary>
        /// Null or a non-string leaves Submitter null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).Submitter = val as string;
    }
    public class WebPageCatalogueEntryObjectDescriptor_SubmittedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A nullable date, paired with the as-cast setter just like PublishedAt.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_SubmittedAt_Property(IZTypeMap typeMap) : base(typeMap, "SubmittedAt", "submittedAt", typeof(DateTime?), default, new HashSet<string>(), null, true) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).SubmittedAt;

        /// <summary>
        /// A value that is not a boxed DateTime, including a date sent as a string, is stored as
        /// null.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).SubmittedAt = val as DateTime?;
    }
    public class WebPageCatalogueEntryObjectDescriptor_KeywordVolume_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// An int with a default of 0, handled like Impressions.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_KeywordVolume_Property(IZTypeMap typeMap) : base(typeMap, "KeywordVolume", "keywordVolume", typeof(int), (int)0, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).KeywordVolume;

        /// <summary>
        /// Null stores 0. A boxed int is required, since other numeric types throw on unboxing.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).KeywordVolume = (int)(val ?? (int)0);
    }
    public class WebPageCatalogueEntryObjectDescriptor_IsNewPage_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// A bool with a default of false, handled like IsEditable.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_IsNewPage_Property(IZTypeMap typeMap) : base(typeMap, "IsNewPage", "isNewPage", typeof(bool), false, new HashSet<string>(), null, false) { IsSettable = true; }
        public override object GetValue(object o) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).IsNewPage;

        /// <summary>
        /// Null stores false, and a boxed true stores true. Any other boxed type throws an
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val) => (o as global::Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry")).IsNewPage = (bool)(val ?? false);
    }}
