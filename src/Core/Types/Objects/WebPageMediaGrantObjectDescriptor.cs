/*
 * Describes WebPageMediaGrant to the type map under the name "WebPageMediaGrant", with
 * "WebPageMediaGrantInput" as the second name. The constructor builds twelve property descriptors,
 * each from the same typeMap, and passes them to LoadProperty in a fixed order, from Asset through
 * Context.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
    // WebPageMediaGrantObjectDescriptor
    public class WebPageMediaGrantObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base constructor receives the grant's CLR type, two false flags and a zero.
        /// </summary>
        public WebPageMediaGrantObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "WebPageMediaGrant", "WebPageMediaGrantInput", typeof(WebPageMediaGrant), false, false, 0)
        {
            // Each descriptor casts its target to WebPageMediaGrant on its own, so this list only
            // decides which members are described and the order in which they are loaded.
            LoadProperty(new WebPageMediaGrantObjectDescriptor_Asset_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_UploadUrl_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_UploadMethod_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_UploadContentType_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_UploadContentLength_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_ExpiresAt_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_Limits_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageMediaGrantObjectDescriptor_Context_Property(typeMap));
        }
    }
}
