/*
 * Describes AdminTitleApplyResult to the IZ type system. The object descriptor passes its output
 * name, an input name with the Input suffix and the CLR type to its base, then registers fifteen
 * property descriptors through LoadProperty. Each property descriptor reads or writes one member
 * by casting the target object. Setters take three shapes: PageId and DueTitle go through
 * RequireReference; the optional strings use `as` and become null on a mismatch; and the int and
 * bool members unbox with a default for null. Uuid, EventProperties, EventTags and Log are
 * getter-only and carry the input-ignored, output-ignored and inherited flags.
 */
namespace Veldetro.Core.Types.Objects {

    public class AdminTitleApplyResultObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {

        /// <summary>
        /// Every LoadProperty call builds a fresh property descriptor from the same typeMap, so
        /// each object descriptor holds its own instances. A member of AdminTitleApplyResult with
        /// no LoadProperty call here is not described at all.
        /// </summary>
        public AdminTitleApplyResultObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AdminTitleApplyResult", "AdminTitleApplyResultInput", typeof(Veldetro.Core.Analytics.AdminTitleApplyResult), false, false, ((byte)(0))) {
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_PageId_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_DueTitle_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_VariantIndex_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_ExperimentKey_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_RevisionId_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_PublicationId_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_NeedsFileWrite_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_Skipped_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_SkipReason_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_Created_Property(typeMap));
            // Uuid, EventProperties, EventTags, Log and Context reuse the member names and types
            // seen in the AdminSupportTicket descriptors. The ten loads above them are specific to
            // this result type.
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new AdminTitleApplyResultObjectDescriptor_Context_Property(typeMap));
        }

    }

    /// <summary>
    /// PageId and DueTitle are the only strings in this file that pass false as the last
    /// constructor argument and assign through RequireReference rather than `as`.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_PageId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        /// <summary>
        /// A target of the wrong type throws NullReferenceException with "&lt;type&gt; is not a
        /// AdminTitleApplyResult". A null target throws from o.GetType() before that message
        /// exists.
        /// </summary>
        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).PageId;
        }

        /// <summary>
        /// RequireReference receives the raw value and the name "PageId", so anything it reports
        /// can name the member. With no `as` cast, a non-string value is not replaced by null here.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).PageId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>( val, "PageId");
        }

    }

    public class AdminTitleApplyResultObjectDescriptor_DueTitle_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_DueTitle_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DueTitle", "dueTitle", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).DueTitle;
        }

        /// <summary>
        /// Same shape as the PageId setter, with the name "DueTitle" passed along.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).DueTitle = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>( val, "DueTitle");
        }

    }

    /// <summary>
    /// The fifth base argument is 0 here, matching the fallback the setter uses for null. String
    /// members pass null in that slot and bool members pass false.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_VariantIndex_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_VariantIndex_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "VariantIndex", "variantIndex", typeof(int), 0, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).VariantIndex;
        }

        /// <summary>
        /// `(int)(val ?? 0)` unboxes: null gives 0 and a boxed int 3 gives 3. A boxed long 3L or
        /// the string "3" throws InvalidCastException, because unboxing needs the exact int type
        /// and nothing is parsed.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).VariantIndex = (int)(val ?? 0);
        }

    }

    /// <summary>
    /// Optional string: the last argument is true and the setter converts with `as`. So a
    /// non-string value, such as a boxed 7, is stored as null rather than rejected.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_ExperimentKey_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_ExperimentKey_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ExperimentKey", "experimentKey", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).ExperimentKey;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).ExperimentKey = val as string;
        }

    }

    /// <summary>
    /// RevisionId and PublicationId below follow the ExperimentKey pattern exactly.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_RevisionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_RevisionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "RevisionId", "revisionId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).RevisionId;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).RevisionId = val as string;
        }

    }

    public class AdminTitleApplyResultObjectDescriptor_PublicationId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_PublicationId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PublicationId", "publicationId", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).PublicationId;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).PublicationId = val as string;
        }

    }

    /// <summary>
    /// The bool default false goes to the base, and the setter falls back to the same value when
    /// val is null.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_NeedsFileWrite_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_NeedsFileWrite_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NeedsFileWrite", "needsFileWrite", typeof(bool), false, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).NeedsFileWrite;
        }

        /// <summary>
        /// `(bool)(val ?? false)`: null stores false and a boxed true stores true. A string such as
        /// "true" throws InvalidCastException, since no parsing happens.
        /// </summary>
        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).NeedsFileWrite = (bool)(val ?? false);
        }

    }

    /// <summary>
    /// Skipped and Created below share the NeedsFileWrite bool pattern. Nothing in these
    /// descriptors ties Skipped to SkipReason, so each is written on its own.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_Skipped_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_Skipped_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Skipped", "skipped", typeof(bool), false, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).Skipped;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).Skipped = (bool)(val ?? false);
        }

    }

    /// <summary>
    /// Optional string with `as` conversion. A null or mismatched value leaves SkipReason null
    /// whatever Skipped holds.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_SkipReason_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_SkipReason_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SkipReason", "skipReason", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, true) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).SkipReason;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).SkipReason = val as string;
        }

    }

    /// <summary>
    /// A third bool member with the same null-to-false setter and false default as NeedsFileWrite.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_Created_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_Created_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Created", "created", typeof(bool), false, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsSettable = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).Created;
        }

        public override void SetValue(object o, object val) {
            (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).Created = (bool)(val ?? false);
        }

    }

    /// <summary>
    /// Getter-only: IsSettable stays unset and there is no SetValue override. The three flags match
    /// those on the same-named member in the AdminSupportTicket descriptors.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).Uuid;
        }

    }

    /// <summary>
    /// Typed as Dictionary&lt;string, object&gt;, flagged like Uuid and exposed only through
    /// GetValue.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).EventProperties;
        }

    }

    /// <summary>
    /// Same type, flags and read-only access as EventProperties, but it reads EventTags.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).EventTags;
        }

    }

    /// <summary>
    /// Exposes the result's IZLogger for reading only, with the same three flags as the other
    /// shared members.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor {

        public AdminTitleApplyResultObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>() { }, null, false) {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o) {
            return (o as Veldetro.Core.Analytics.AdminTitleApplyResult ?? throw new System.NullReferenceException(
                $"{o.GetType()} is not a AdminTitleApplyResult")).Log;
        }

    }

}
