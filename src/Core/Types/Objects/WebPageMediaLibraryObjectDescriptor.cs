/*
 * Registers WebPageMediaLibrary with the type map as "WebPageMediaLibrary", with
 * "WebPageMediaLibraryInput" as its second name, then loads eight property descriptors, each built
 * from the same typeMap passed in.
 */
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
	//-------------------------------------------------------------------
	public class WebPageMediaLibraryObjectDescriptor : ZObjectDescriptor
	{
		//-------------------------------------------------------
		public WebPageMediaLibraryObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap, "WebPageMediaLibrary", "WebPageMediaLibraryInput", typeof(WebPageMediaLibrary), false, false, (byte) 0)
		{
			// Limits, Assets and PackagedFileIds set no ignore flags and are settable; Uuid and
			// the four loaded after it set IsInputIgnored and IsOutputIgnored, and of those five
			// only Context is settable.
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_Limits_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_Assets_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_PackagedFileIds_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new WebPageMediaLibraryObjectDescriptor_Context_Property(typeMap));
		}
	}
}
