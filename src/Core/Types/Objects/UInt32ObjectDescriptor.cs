/*
 * Registers uint with the type map under the one name "UInt32" for both output and input; the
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
	public class UInt32ObjectDescriptor : ZObjectDescriptor
	{
    	public UInt32ObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "UInt32", "UInt32",  
    	    typeof(uint),
    	    false,
    	    true,
    	    0)
    	{

    	}
    }
}
