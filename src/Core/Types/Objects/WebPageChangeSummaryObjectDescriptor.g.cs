#nullable disable

namespace Veldetro.Core.Types.Objects
{
    public class WebPageChangeSummaryObjectDescriptor_UnchangedSections_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_UnchangedSections_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UnchangedSections", "unchangedSections", typeof(int), default(int), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).UnchangedSections;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).UnchangedSections = (int)(val ?? 0);
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_WordsBefore_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_WordsBefore_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WordsBefore", "wordsBefore", typeof(int), default(int), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).WordsBefore;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).WordsBefore = (int)(val ?? 0);
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_WordsAfter_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_WordsAfter_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WordsAfter", "wordsAfter", typeof(int), default(int), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).WordsAfter;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).WordsAfter = (int)(val ?? 0);
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_PrimaryBefore_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_PrimaryBefore_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PrimaryBefore", "primaryBefore", typeof(string), default(string), new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).PrimaryBefore;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).PrimaryBefore = val as string;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_PrimaryAfter_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_PrimaryAfter_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PrimaryAfter", "primaryAfter", typeof(string), default(string), new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).PrimaryAfter;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).PrimaryAfter = val as string;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_KeywordsAdded_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_KeywordsAdded_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeywordsAdded", "keywordsAdded", typeof(System.Collections.Generic.List<string>), default(System.Collections.Generic.List<string>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).KeywordsAdded;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).KeywordsAdded = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "KeywordsAdded");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_KeywordsRemoved_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_KeywordsRemoved_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeywordsRemoved", "keywordsRemoved", typeof(System.Collections.Generic.List<string>), default(System.Collections.Generic.List<string>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).KeywordsRemoved;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).KeywordsRemoved = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "KeywordsRemoved");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_MediaChanged_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_MediaChanged_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "MediaChanged", "mediaChanged", typeof(int), default(int), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).MediaChanged;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).MediaChanged = (int)(val ?? 0);
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_Images_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_Images_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Images", "images", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.WebPageFieldChange>), default(System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.WebPageFieldChange>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Images;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Images = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.WebPageFieldChange>>(val, "Images");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_PdfReviews_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_PdfReviews_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PdfReviews", "pdfReviews", typeof(System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.PdfAttachmentReview>), default(System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.PdfAttachmentReview>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).PdfReviews;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).PdfReviews = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<Veldetro.Core.WebPages.Editing.PdfAttachmentReview>>(val, "PdfReviews");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_LessonStepsAdded_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_LessonStepsAdded_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonStepsAdded", "lessonStepsAdded", typeof(System.Collections.Generic.List<string>), default(System.Collections.Generic.List<string>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).LessonStepsAdded;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).LessonStepsAdded = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "LessonStepsAdded");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_LessonStepsRemoved_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_LessonStepsRemoved_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonStepsRemoved", "lessonStepsRemoved", typeof(System.Collections.Generic.List<string>), default(System.Collections.Generic.List<string>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).LessonStepsRemoved;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).LessonStepsRemoved = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "LessonStepsRemoved");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_LessonStepsChanged_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_LessonStepsChanged_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LessonStepsChanged", "lessonStepsChanged", typeof(System.Collections.Generic.List<string>), default(System.Collections.Generic.List<string>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).LessonStepsChanged;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).LessonStepsChanged = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "LessonStepsChanged");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_BaseMoved_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_BaseMoved_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BaseMoved", "baseMoved", typeof(bool), default(bool), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).BaseMoved;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).BaseMoved = (bool)(val ?? false);
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_IsIdentical_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_IsIdentical_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "IsIdentical", "isIdentical", typeof(bool), default(bool), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).IsIdentical;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).IsIdentical = (bool)(val ?? false);
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_Book_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_Book_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Book", "book", typeof(string), default(string), new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Book;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Book = val as string;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_NotReady_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_NotReady_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NotReady", "notReady", typeof(System.Collections.Generic.List<string>), default(System.Collections.Generic.List<string>), new System.Collections.Generic.HashSet<string>() { null! }, null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).NotReady;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).NotReady = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "NotReady");
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default(string), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Uuid;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default(System.Collections.Generic.Dictionary<string, object>), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).EventProperties;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default(System.Collections.Generic.Dictionary<string, object>), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).EventTags;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default(IZ.Core.Observability.Logging.IZLogger), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Log;
        }
    }

    public class WebPageChangeSummaryObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageChangeSummaryObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default(IZ.Core.Contexts.IZContext), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Context;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.Editing.WebPageChangeSummary ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageChangeSummary", o.GetType()))).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
