#nullable disable

using System.Collections.Generic;

namespace Veldetro.Core.Types.Objects
{
    public class WebPageContentObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public WebPageContentObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "WebPageContent", "WebPageContentInput", typeof(Veldetro.Core.WebPages.WebPageContent), false, false, (byte)0)
        {
            LoadProperty(new WebPageContentObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Subtitle_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Ancestors_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_AncestorsArr_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_BreadcrumbPathsArr_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_BreadcrumbPaths_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Preview_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Description_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_SeoTitle_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Keywords_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_SchemaJson_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_KeywordsArr_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_PreviewImageFileId_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_PreviewImageFile_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_PreviewImageFileVersionId_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_PreviewImageAlt_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Image_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Relationships_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_RedirectToPath_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_ContentHash_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_CurrentRevisionId_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_PublicationSequence_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Revisions_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Publications_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Drafts_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_ModifiedAt_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_PublishedAt_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Sections_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Scores_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Artist_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_CanonicalPath_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_IsIndexable_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_SitemapImage_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_LastModified_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_LanguageSwitch_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Markdown_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageContentObjectDescriptor_Context_Property(typeMap));
            LoadMethod(new WebPageContentObjectDescriptor_GetPreviewImageFile_Method(typeMap));
            LoadMethod(new WebPageContentObjectDescriptor_GetRelationships_Method(typeMap));
            LoadMethod(new WebPageContentObjectDescriptor_GetSections_Method(typeMap));
            LoadMethod(new WebPageContentObjectDescriptor_GetScores_Method(typeMap));
        }
    }

    public class WebPageContentObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageContentObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default(string), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageContent", o.GetType()))).Id;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageContent", o.GetType()))).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    public class WebPageContentObjectDescriptor_Title_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageContentObjectDescriptor_Title_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof(string), default(string), new System.Collections.Generic.HashSet<string>(), null, false)
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageContent", o.GetType()))).Title;
        }

        public override void SetValue(object o, object val)
        {
            (o as Veldetro.Core.WebPages.WebPageContent ?? throw new System.NullReferenceException(string.Format("{0} is not a WebPageContent", o.GetType()))).Title = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Title");
        }
    }

}
