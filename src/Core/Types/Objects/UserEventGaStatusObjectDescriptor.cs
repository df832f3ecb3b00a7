/*
 * Registers UserEventGaStatus with the type map under the same name for output and input, passing
 * the same false, true and 0 as the UInt descriptors, with no properties or methods loaded.
 */
using IZ.Core;
using System.Text.Json.Serialization;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;


#nullable enable
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604

namespace Veldetro.Core.Types.Objects
{
	public class UserEventGaStatusObjectDescriptor : ZObjectDescriptor
	{
    	public UserEventGaStatusObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "UserEventGaStatus", "UserEventGaStatus",  
    	    typeof(UserEventGaStatus),
    	    false,
    	    true,
    	    0)
    	{

    	}
    }
}
