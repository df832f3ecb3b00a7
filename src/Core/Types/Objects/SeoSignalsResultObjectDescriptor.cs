/*
 * Builds the type-map description of SeoSignalsResult, named "SeoSignalsResult" with
 * "SeoSignalsResultInput" as its second name. It loads one property descriptor per member, all
 * sharing the same typeMap.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects {
public class SeoSignalsResultObjectDescriptor : ZObjectDescriptor {
	/// <summary>
	/// Loads ten descriptors in this order: three int counters, two string lists, then Uuid,
	/// EventProperties, EventTags, Log and Context, which are flagged as ignored on input and
	/// output.
	/// </summary>
	public SeoSignalsResultObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "SeoSignalsResult", "SeoSignalsResultInput", typeof(Veldetro.Core.Analytics.SeoSignalsResult), false, false, 0) {
		LoadProperty(new SeoSignalsResultObjectDescriptor_ReasonsWritten_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_MessagesWritten_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_OutreachWritten_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_NewReasons_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_Rejected_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_Uuid_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_EventProperties_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_EventTags_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_Log_Property(typeMap));
		LoadProperty(new SeoSignalsResultObjectDescriptor_Context_Property(typeMap));
	}
}
}
