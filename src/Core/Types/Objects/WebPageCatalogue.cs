/*
 * Describes the WebPageCatalogue model to the IZ type map, with one ZPropertyDescriptor subclass
 * per property that reads or writes a single field of an untyped object through GetValue and
 * SetValue. WebPageCatalogueObjectDescriptor builds all fifteen property descriptors with the same
 * type map and hands each to LoadProperty, so a property reaches the map only if that constructor
 * loads it. Every accessor first casts its argument to WebPageCatalogue and throws when that cast
 * fails. The ten data properties are marked settable. Uuid, EventProperties, EventTags, Log and
 * Context are hidden from input and output, and of those only Context can be set. The status and
 * order enums get descriptors of their own with no properties.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;

using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
    // Model types
    using T_M1 = Veldetro.Core.WebPages.Editing.WebPageCatalogue;
    using T_M2 = Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry;


    /// <summary>
    /// Exposes the catalogue's list of WebPageCatalogueEntry items under the names Entries and
    /// entries.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor_Entries_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Passes no default and a set holding only null, where the scalar properties below pass an
        /// empty set; the list-typed Fields and Sections of the change summary are built the same
        /// way.
        /// </summary>
        public WebPageCatalogueObjectDescriptor_Entries_Property(IZTypeMap typeMap)
            : base(typeMap, "Entries", "entries", typeof(List<T_M2>), null, new HashSet<string> { null },
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // The throw fires only for a non-null object of the wrong type, and its message names
            // that object's runtime type. A null o fails earlier, at o.GetType(), with the
            // runtime's own NullReferenceException. Every accessor in this file uses this guard.
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((List<T_M2>)(obj.Entries));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Unlike the scalar setters, which fall back to a default or use an `as` cast, the
            // list goes through RequireReference, which is given the property name Entries.
            obj.Entries = (List<T_M2>)ZTypeDescriptor.RequireReference<List<T_M2>>(val, "Entries");
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_TotalPublished_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Registers 0 as the default, the same value SetValue falls back to when it is given null.
        /// </summary>
        public WebPageCatalogueObjectDescriptor_TotalPublished_Property(IZTypeMap typeMap)
            : base(typeMap, "TotalPublished", "totalPublished", typeof(int), (int)0, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((int)(obj.TotalPublished));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Null becomes 0. Any other value must be a boxed int: (object)5 stores 5, while a
            // boxed long such as 5L fails the unboxing cast with InvalidCastException.
            obj.TotalPublished = (int)(val ?? (int)0);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_TotalMatching_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_TotalMatching_Property(IZTypeMap typeMap)
            : base(typeMap, "TotalMatching", "totalMatching", typeof(int), (int)0, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((int)(obj.TotalMatching));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Same rule as TotalPublished: null stores 0, and a value that is not a boxed int
            // throws on unboxing.
            obj.TotalMatching = (int)(val ?? (int)0);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_UnrankedCount_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_UnrankedCount_Property(IZTypeMap typeMap)
            : base(typeMap, "UnrankedCount", "unrankedCount", typeof(int), (int)0, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((int)(obj.UnrankedCount));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Null stores 0. A boxed int is stored as it is.
            obj.UnrankedCount = (int)(val ?? (int)0);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_NextCursor_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Passes true as the final constructor argument, as ScoreDate and SearchKind do. Every
        /// other property in this file passes false.
        /// </summary>
        public WebPageCatalogueObjectDescriptor_NextCursor_Property(IZTypeMap typeMap)
            : base(typeMap, "NextCursor", "nextCursor", typeof(string), null, new HashSet<string>(),
                  null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((string)(obj.NextCursor));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // An `as` cast, so null or any non-string value, such as a boxed int, leaves
            // NextCursor null without an error.
            obj.NextCursor = (val as string);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_ScoreDate_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Typed as a nullable DateTime with no default, and the final argument is true.
        /// </summary>
        public WebPageCatalogueObjectDescriptor_ScoreDate_Property(IZTypeMap typeMap)
            : base(typeMap, "ScoreDate", "scoreDate", typeof(DateTime?), null, new HashSet<string>(),
                  null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((DateTime?)(obj.ScoreDate));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // A boxed DateTime is stored as that date. Null, or an object of any other type such
            // as a date written as a string, becomes null.
            obj.ScoreDate = (val as DateTime?);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_ScoreComplete_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// The registered default false matches the fallback used in SetValue.
        /// </summary>
        public WebPageCatalogueObjectDescriptor_ScoreComplete_Property(IZTypeMap typeMap)
            : base(typeMap, "ScoreComplete", "scoreComplete", typeof(bool), false, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((bool)(obj.ScoreComplete));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Null becomes false. A non-bool value, such as the string "true", throws
            // InvalidCastException when it is unboxed.
            obj.ScoreComplete = (bool)(val ?? false);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_SearchKind_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_SearchKind_Property(IZTypeMap typeMap)
            : base(typeMap, "SearchKind", "searchKind", typeof(string), null, new HashSet<string>(),
                  null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((string)(obj.SearchKind));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Same `as` cast as NextCursor: a non-string value clears SearchKind to null.
            obj.SearchKind = (val as string);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_Status_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_Status_Property(IZTypeMap typeMap)
            : base(typeMap, "Status", "status", typeof(WebPageCatalogueStatus), null, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((WebPageCatalogueStatus)(obj.Status));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Null becomes WebPageCatalogueStatus.Unknown. Any other value is cast to the enum
            // type.
            obj.Status = (WebPageCatalogueStatus)(val ?? WebPageCatalogueStatus.Unknown);
            return;
        }

    }

    public class WebPageCatalogueObjectDescriptor_DraftCount_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_DraftCount_Property(IZTypeMap typeMap)
            : base(typeMap, "DraftCount", "draftCount", typeof(int), (int)0, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((int)(obj.DraftCount));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Null stores 0, as for the other int counts in this descriptor.
            obj.DraftCount = (int)(val ?? (int)0);
            return;
        }

    }

    /// <summary>
    /// Has no SetValue override and leaves IsSettable unset, so unlike the ten data properties it
    /// is only read here.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(),
                  null, false)
        {
            // These three flags are shared by EventProperties, EventTags, Log and Context. They
            // hide the property from input and output and mark it inherited.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((string)(obj.Uuid));
        }

    }

    /// <summary>
    /// Hidden and inherited like Uuid, and it returns the model's dictionary with no SetValue
    /// override.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((Dictionary<string, object>)(obj.EventProperties));
        }

    }

    /// <summary>
    /// Built exactly like EventProperties, but for the EventTags dictionary.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((Dictionary<string, object>)(obj.EventTags));
        }

    }

    /// <summary>
    /// Returns the model's IZLogger. It is hidden and inherited, with no setter.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor_Log_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((IZLogger)(obj.Log));
        }

    }

    /// <summary>
    /// The one hidden, inherited property that is also marked settable.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor_Context_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(),
                  null, false)
        {
            IsSettable = true;
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            return ((IZContext)(obj.Context));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogue");
            // Like Entries, the context goes through RequireReference with its property name, not
            // through an `as` cast.
            obj.Context = (IZContext)ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
            return;
        }

    }

    /// <summary>
    /// Registers WebPageCatalogue under the names WebPageCatalogue and WebPageCatalogueInput, with
    /// both trailing flags false.
    /// </summary>
    public class WebPageCatalogueObjectDescriptor : ZObjectDescriptor
    {

        public WebPageCatalogueObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "WebPageCatalogue", "WebPageCatalogueInput", typeof(WebPageCatalogue),false,false)
        {
            // Each descriptor is built with the same type map and loaded in declaration order:
            // first the ten settable data properties, then the five hidden inherited ones.
            LoadProperty(new WebPageCatalogueObjectDescriptor_Entries_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_TotalPublished_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_TotalMatching_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_UnrankedCount_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_NextCursor_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_ScoreDate_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_ScoreComplete_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_SearchKind_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_Status_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_DraftCount_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageCatalogueObjectDescriptor_Context_Property(typeMap));
        }

    }

    /// <summary>
    /// Registers the enum that the Status property uses, passing the same name twice and true as
    /// the last flag. It loads no properties.
    /// </summary>
    public class WebPageCatalogueStatusObjectDescriptor : ZObjectDescriptor
    {

        public WebPageCatalogueStatusObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "WebPageCatalogueStatus", "WebPageCatalogueStatus", typeof(WebPageCatalogueStatus),false,true)
        {
        }

    }

    /// <summary>
    /// Built like the status descriptor but for WebPageCatalogueOrder. No property in this
    /// descriptor set has that type.
    /// </summary>
    public class WebPageCatalogueOrderObjectDescriptor : ZObjectDescriptor
    {

        public WebPageCatalogueOrderObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "WebPageCatalogueOrder", "WebPageCatalogueOrder", typeof(WebPageCatalogueOrder),false,true)
        {
        }

    }


}
