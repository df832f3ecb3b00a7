/*
 * Registers ulong with the type map under the one name "UInt64" for both output and input; the
 * constructor loads no properties or methods, so only the type itself is described.
 */
using IZ.Core;
using System.Text.Json.Serialization;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;


#nullable enable
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604

namespace Veldetro.Core.Types.Objects
{
	public class UInt64ObjectDescriptor : ZObjectDescriptor
	{
    	public UInt64ObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "UInt64", "UInt64",  
    	    typeof(ulong),
    	    false,
    	    true,
    	    0)
    	{

    	}
    }
}
