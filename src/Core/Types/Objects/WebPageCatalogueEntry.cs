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
    using T_M1 = Veldetro.Core.WebPages.Editing.WebPageCatalogueEntry;
    using T_M2 = Veldetro.Core.WebPages.Editing.WebPageChangeSummary;


    public class WebPageCatalogueEntryObjectDescriptor_RevisionId_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueEntryObjectDescriptor_RevisionId_Property(IZTypeMap typeMap)
            : base(typeMap, "RevisionId", "revisionId", typeof(string), null, new HashSet<string>(),
                  null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // A null entry fails at o.GetType() before this message is built. An entry of the
            // wrong type throws with its type named.
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((string)(obj.RevisionId));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            // A value that is not a string is stored as null, with no error.
            obj.RevisionId = (val as string);
            return;
        }

    }

    public class WebPageCatalogueEntryObjectDescriptor_DraftTitle_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueEntryObjectDescriptor_DraftTitle_Property(IZTypeMap typeMap)
            : base(typeMap, "DraftTitle", "draftTitle", typeof(string), null, new HashSet<string>(),
                  null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((string)(obj.DraftTitle));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            // A value that is not a string is stored as null, with no error.
            obj.DraftTitle = (val as string);
            return;
        }

    }

    public class WebPageCatalogueEntryObjectDescriptor_Change_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueEntryObjectDescriptor_Change_Property(IZTypeMap typeMap)
            : base(typeMap, "Change", "change", typeof(T_M2), null, new HashSet<string> { null },
                  null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((T_M2)(obj.Change));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            // An `as` cast, not RequireReference, so an object of another type clears Change to
            // null instead of failing.
            obj.Change = (T_M2)(val as T_M2);
            return;
        }

    }
    public class WebPageCatalogueEntryObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Hidden from input and output, inherited, and read-only through this map.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((string)(obj.Uuid));
        }

    }

    public class WebPageCatalogueEntryObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Hidden from input and output and read-only through this map.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((Dictionary<string, object>)(obj.EventProperties));
        }

    }

    public class WebPageCatalogueEntryObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Hidden from input and output and read-only through this map.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((Dictionary<string, object>)(obj.EventTags));
        }

    }

    public class WebPageCatalogueEntryObjectDescriptor_Log_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Hidden from input and output and read-only through this map.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(),
                  null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((IZLogger)(obj.Log));
        }

    }

    public class WebPageCatalogueEntryObjectDescriptor_Context_Property : ZPropertyDescriptor
    {


        public WebPageCatalogueEntryObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(),
                  null, false)
        {
            // Settable only by code, because input and output both ignore it.
            IsSettable = true;
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            return ((IZContext)(obj.Context));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageCatalogueEntry");
            // The context goes through RequireReference with the name "Context". It is not
            // assigned with an `as` cast.
            obj.Context = (IZContext)ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
            return;
        }

    }

    // Repeats what WebPageCatalogueEntryObjectDescriptor.cs declares in full; that copy is built.
#if DUPLICATE
    public class WebPageCatalogueEntryObjectDescriptor : ZObjectDescriptor
    {

        /// <summary>
        /// The entry has its own input name, "WebPageCatalogueEntryInput". Every descriptor loaded
        /// below casts to WebPageCatalogueEntry.
        /// </summary>
        public WebPageCatalogueEntryObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "WebPageCatalogueEntry", "WebPageCatalogueEntryInput", typeof(WebPageCatalogueEntry),false,false)
        {
            // Properties
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_RevisionId_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_DraftTitle_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Change_Property(typeMap));
            // From here on the properties are hidden from input and output. Only Context can be
            // set.
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageCatalogueEntryObjectDescriptor_Context_Property(typeMap));
        }

    }
#endif

}
