/*
 * Registers WebPageMediaLimits with the type map as "WebPageMediaLimits", with
 * "WebPageMediaLimitsInput" as its second name, and loads twenty-one property descriptors built
 * from the same typeMap. A WebPageMediaLibrary reaches this type through its Limits member.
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
	public class WebPageMediaLimitsObjectDescriptor : ZObjectDescriptor
	{
		//-------------------------------------------------------
		public WebPageMediaLimitsObjectDescriptor(IZTypeMap typeMap)
			: base(typeMap, "WebPageMediaLimits", "WebPageMediaLimitsInput", typeof(WebPageMediaLimits), false, false, (byte) 0)
		{
			// MaxImageBytes, MaxCaptionBytes, MaxVideoBytes and MaxImageMegapixels are int, so
			// each holds at most 2,147,483,647, which puts MaxVideoBytes just under 2 GiB.
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxImageBytes_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxCaptionBytes_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxVideoBytes_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxImageMegapixels_Property(typeMap));
			// The per-author and total pending-byte members are long, while
			// MaxPendingAssetsPerAuthor is int; their setters unbox exactly, so a boxed int passed
			// to a long member throws InvalidCastException.
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxPendingAssetsPerAuthor_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxPendingBytesPerAuthor_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxPendingBytesTotal_Property(typeMap));
			// Each numeric member shown declares 0 or 0L as its default and turns a null value
			// into that same zero in SetValue.
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_GrantTtlSeconds_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_PendingAssets_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_PendingBytes_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_PendingBytesTotal_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxPendingSamplesPerUser_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_MaxPendingSampleBytesPerUser_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_PendingSamples_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_PendingSampleBytes_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_AllowedContentTypes_Property(typeMap));
			// Uuid, EventProperties, EventTags, Log and Context load last here, in the same order
			// as in WebPageMediaLibraryObjectDescriptor.
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new WebPageMediaLimitsObjectDescriptor_Context_Property(typeMap));
		}
	}
}
