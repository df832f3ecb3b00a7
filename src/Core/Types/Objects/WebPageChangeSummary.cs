/*
 * Describes WebPageChangeSummary to the IZ type map using the same pattern as the catalogue
 * descriptors. Each property descriptor casts its object argument to the summary model and reads
 * or writes one field, and WebPageChangeSummaryObjectDescriptor loads twenty-four of them under
 * the names WebPageChangeSummary and WebPageChangeSummaryInput. Fields holds WebPageFieldChange
 * items and Sections holds WebPageSectionChange items. Both are lists that are set through
 * RequireReference rather than an `as` cast.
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
    using T_M1 = Veldetro.Core.WebPages.Editing.WebPageChangeSummary;
    using T_M2 = Veldetro.Core.WebPages.Editing.WebPageFieldChange;
    using T_M3 = Veldetro.Core.WebPages.Editing.WebPageSectionChange;


    /// <summary>
    /// Exposes the summary's list of WebPageFieldChange items as Fields and fields.
    /// </summary>
    public class WebPageChangeSummaryObjectDescriptor_Fields_Property : ZPropertyDescriptor
    {


        /// <summary>
        /// Like Entries in the catalogue, it passes no default, a set holding only null, and false
        /// as the final argument.
        /// </summary>
        public WebPageChangeSummaryObjectDescriptor_Fields_Property(IZTypeMap typeMap)
            : base(typeMap, "Fields", "fields", typeof(List<T_M2>), null, new HashSet<string> { null },
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // A wrong-typed object throws with its type named in the message, and a null o throws
            // earlier, at o.GetType().
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageChangeSummary");
            return ((List<T_M2>)(obj.Fields));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageChangeSummary");
            // The value passes through RequireReference with the name Fields before the cast to a
            // list of WebPageFieldChange.
            obj.Fields = (List<T_M2>)ZTypeDescriptor.RequireReference<List<T_M2>>(val, "Fields");
            return;
        }

    }
    /// <summary>
    /// Mirrors Fields, but for the list of WebPageSectionChange items.
    /// </summary>
    public class WebPageChangeSummaryObjectDescriptor_Sections_Property : ZPropertyDescriptor
    {


        public WebPageChangeSummaryObjectDescriptor_Sections_Property(IZTypeMap typeMap)
            : base(typeMap, "Sections", "sections", typeof(List<T_M3>), null, new HashSet<string> { null },
                  null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageChangeSummary");
            return ((List<T_M3>)(obj.Sections));
        }

        public override void SetValue(object o, object val)
        {
            var obj = (o as T_M1) ?? throw new NullReferenceException($"{o.GetType()} is not a WebPageChangeSummary");
            // Same route as Fields, with RequireReference given the name Sections.
            obj.Sections = (List<T_M3>)ZTypeDescriptor.RequireReference<List<T_M3>>(val, "Sections");
            return;
        }

    }
    /// <summary>
    /// Registers WebPageChangeSummary with both trailing flags false, as the catalogue descriptor
    /// does.
    /// </summary>
    public class WebPageChangeSummaryObjectDescriptor : ZObjectDescriptor
    {

        public WebPageChangeSummaryObjectDescriptor(IZTypeMap typeMap) :
            base(typeMap, "WebPageChangeSummary", "WebPageChangeSummaryInput", typeof(WebPageChangeSummary),false,false)
        {
            // Properties
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Fields_Property(typeMap));
            // Sections is loaded right after Fields. The two list properties come first, ahead of
            // the scalar and flag properties.
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Sections_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_UnchangedSections_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_WordsBefore_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_WordsAfter_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_PrimaryBefore_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_PrimaryAfter_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_KeywordsAdded_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_KeywordsRemoved_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_MediaChanged_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Images_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_PdfReviews_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_LessonStepsAdded_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_LessonStepsRemoved_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_LessonStepsChanged_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_BaseMoved_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_IsIdentical_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Book_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_NotReady_Property(typeMap));
            // The last five names, Uuid, EventProperties, EventTags, Log and Context, are the same
            // five that the catalogue and entry descriptors register as hidden, inherited members.
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageChangeSummaryObjectDescriptor_Context_Property(typeMap));
        }

    }

}
