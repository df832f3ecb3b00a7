/*
 * Registers InstallAttribution under the names "InstallAttribution" and "InstallAttributionInput"
 * and loads fourteen property descriptors, each built with the same typeMap. Permission, whose
 * descriptor appears in this listing, reads and writes the member by casting the attribution
 * directly. The list closes with members named like those ending both packet descriptors.
 */
using IZ.Core.Api;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Objects;

public class InstallAttributionObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
{
	/// <summary>
	/// The base call passes false for both boolean arguments, as the packet descriptors do.
	/// </summary>
	public InstallAttributionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "InstallAttribution", "InstallAttributionInput", typeof(InstallAttribution), false, false, (byte)0)
	{
		// Permission loads first. The landing path, referrer and the five Utm members follow, then
		// IsEmpty. Last come Uuid, EventProperties, EventTags, Log and Context, the same names
		// that close the packet descriptors.
		LoadProperty(new InstallAttributionObjectDescriptor_Permission_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_LandingPath_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_Referrer_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_UtmSource_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_UtmMedium_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_UtmCampaign_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_UtmTerm_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_UtmContent_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_IsEmpty_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_Uuid_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_EventProperties_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_EventTags_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_Log_Property(typeMap));
		LoadProperty(new InstallAttributionObjectDescriptor_Context_Property(typeMap));
	}
}
