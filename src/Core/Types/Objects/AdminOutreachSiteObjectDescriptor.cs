/*
 * Maps the AdminOutreachSite analytics object into the API type map. The constructor registers one
 * property descriptor per member. Each property class reads its member, and where IsSettable is
 * set writes it, after casting the untyped object to AdminOutreachSite. Setters in this file fall
 * into three groups. Domain, Url, Kind, Evaluation and State assign through
 * ZTypeDescriptor.RequireReference. ContactUrl, ContactEmail, Offer, Risk, DraftSubject, DraftBody
 * and Note use an as-cast to string. Authority unboxes an int and StateChangedAt as-casts to
 * DateTime?. Every as-cast member is also built with a null default and a final base flag of true.
 */
using Dict = System.Collections.Generic.Dictionary<string, object>;
using IZContext = IZ.Core.Contexts.IZContext;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;


namespace Veldetro.Core.Types.Objects
{
    public class AdminOutreachSiteObjectDescriptor : ZObjectDescriptor
    {
        public AdminOutreachSiteObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "AdminOutreachSite", "AdminOutreachSiteInput",
                  typeof(Veldetro.Core.Analytics.AdminOutreachSite), false, false, 0)
        {
            // Registration follows these calls: the site's text and score fields, then
            // StateChangedAt and CreatedAt, then Uuid and the event, log and context members. A
            // member class that is not listed here is not registered by this descriptor.
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Domain_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Url_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_ContactUrl_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_ContactEmail_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Authority_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Offer_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Evaluation_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Risk_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_DraftSubject_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_DraftBody_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_State_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Note_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_StateChangedAt_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AdminOutreachSiteObjectDescriptor_Context_Property(typeMap));
        }
    }
}


namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Domain uses the required-style shape: default(string), a final false, and a setter through
    /// RequireReference. Url, Kind, Evaluation and State share this shape.
    /// </summary>
    public class AdminOutreachSiteObjectDescriptor_Domain_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Domain_Property(IZTypeMap typeMap)
            : base(typeMap, "Domain", "domain", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        /// <summary>
        /// A null o, or an object that is not an AdminOutreachSite, ends in NullReferenceException.
        /// For a null o the exception comes from o.GetType() while the message is built.
        /// </summary>
        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Domain;


        /// <summary>
        /// A null or non-string val is handed to RequireReference rather than turned into null as
        /// the optional members are. How Domain treats bad input therefore rests on that helper.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Domain = ZTypeDescriptor.RequireReference<string>(val, "Domain");
    }

    public class AdminOutreachSiteObjectDescriptor_Url_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Url_Property(IZTypeMap typeMap)
            : base(typeMap, "Url", "url", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Url;


        /// <summary>
        /// The site is cast before val is evaluated, so a wrong target object fails before
        /// RequireReference runs.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Url = ZTypeDescriptor.RequireReference<string>(val, "Url");
    }

    public class AdminOutreachSiteObjectDescriptor_Kind_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Kind_Property(IZTypeMap typeMap)
            : base(typeMap, "Kind", "kind", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Kind;


        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Kind = ZTypeDescriptor.RequireReference<string>(val, "Kind");
    }

    /// <summary>
    /// ContactUrl pairs a null default with a final true. Every member in this file whose setter is
    /// an as-cast uses this pairing.
    /// </summary>
    public class AdminOutreachSiteObjectDescriptor_ContactUrl_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_ContactUrl_Property(IZTypeMap typeMap)
            : base(typeMap, "ContactUrl", "contactUrl", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).ContactUrl;


        /// <summary>
        /// val as string yields null both for null and for any non-string value. For example, val =
        /// 42 stores null in ContactUrl and raises no error.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .ContactUrl = val as string;
    }

    public class AdminOutreachSiteObjectDescriptor_ContactEmail_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_ContactEmail_Property(IZTypeMap typeMap)
            : base(typeMap, "ContactEmail", "contactEmail", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).ContactEmail;


        /// <summary>
        /// ContactEmail follows ContactUrl: a wrongly typed val silently clears it instead of
        /// failing.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .ContactEmail = val as string;
    }

    /// <summary>
    /// Authority is the only value-type member here. It has a default of 0 and a final false.
    /// </summary>
    public class AdminOutreachSiteObjectDescriptor_Authority_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Authority_Property(IZTypeMap typeMap)
            : base(typeMap, "Authority", "authority", typeof(int),
                  0, new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Authority;


        /// <summary>
        /// (int?)val unboxes, and ?? maps null to 0. A boxed int 7 stores 7, but a boxed long 7L, a
        /// double or a string throws InvalidCastException, because unboxing needs the exact type.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Authority = (int?)val ?? 0;
    }

    public class AdminOutreachSiteObjectDescriptor_Offer_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Offer_Property(IZTypeMap typeMap)
            : base(typeMap, "Offer", "offer", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Offer;


        /// <summary>
        /// Like ContactUrl, a non-string Offer becomes null rather than an error.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Offer = val as string;
    }

    /// <summary>
    /// Evaluation sits between Offer and Risk but uses the required-style shape: default(string), a
    /// final false, and a setter through RequireReference.
    /// </summary>
    public class AdminOutreachSiteObjectDescriptor_Evaluation_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Evaluation_Property(IZTypeMap typeMap)
            : base(typeMap, "Evaluation", "evaluation", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Evaluation;


        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Evaluation = ZTypeDescriptor.RequireReference<string>(val, "Evaluation");
    }

    public class AdminOutreachSiteObjectDescriptor_Risk_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Risk_Property(IZTypeMap typeMap)
            : base(typeMap, "Risk", "risk", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Risk;


        /// <summary>
        /// Risk uses the as-cast, so any non-string value clears it.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Risk = val as string;
    }

    public class AdminOutreachSiteObjectDescriptor_DraftSubject_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_DraftSubject_Property(IZTypeMap typeMap)
            : base(typeMap, "DraftSubject", "draftSubject", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).DraftSubject;


        /// <summary>
        /// DraftSubject and DraftBody are written separately. Setting one leaves the other
        /// unchanged, so a caller replacing a draft must set both.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .DraftSubject = val as string;
    }

    public class AdminOutreachSiteObjectDescriptor_DraftBody_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_DraftBody_Property(IZTypeMap typeMap)
            : base(typeMap, "DraftBody", "draftBody", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).DraftBody;


        /// <summary>
        /// Same silent null on a non-string val as DraftSubject.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .DraftBody = val as string;
    }

    /// <summary>
    /// State is required-style, and its setter touches only State.
    /// </summary>
    public class AdminOutreachSiteObjectDescriptor_State_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_State_Property(IZTypeMap typeMap)
            : base(typeMap, "State", "state", typeof(string),
                  default(string), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).State;


        /// <summary>
        /// StateChangedAt is not updated here. A caller that changes State through this descriptor
        /// must set StateChangedAt separately if the two are to stay in step.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .State = ZTypeDescriptor.RequireReference<string>(val, "State");
    }

    public class AdminOutreachSiteObjectDescriptor_Note_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_Note_Property(IZTypeMap typeMap)
            : base(typeMap, "Note", "note", typeof(string),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).Note;


        /// <summary>
        /// Note uses the as-cast, so a non-string val clears it.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .Note = val as string;
    }

    /// <summary>
    /// StateChangedAt is a nullable DateTime with a null default and a final true, the same pairing
    /// as the as-cast text members.
    /// </summary>
    public class AdminOutreachSiteObjectDescriptor_StateChangedAt_Property : ZPropertyDescriptor
    {
        public AdminOutreachSiteObjectDescriptor_StateChangedAt_Property(IZTypeMap typeMap)
            : base(typeMap, "StateChangedAt", "stateChangedAt", typeof(DateTime?),
                  null, new HashSet<string>(), default(IApiAuthorize), true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                  ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite")).StateChangedAt;


        /// <summary>
        /// val as DateTime? keeps a boxed DateTime and yields null for null or anything else. A
        /// timestamp sent as a string therefore clears StateChangedAt instead of being parsed.
        /// </summary>
        public override void SetValue(object o, object val) => ((o as Veldetro.Core.Analytics.AdminOutreachSite)
                         ?? throw new NullReferenceException($"{o.GetType()} is not a AdminOutreachSite"))
                        .StateChangedAt = val as DateTime?;
    }
}
