/*
 * Registers SongClassification with the type map under one name for both input and output, passing
 * true as the second flag and loading no properties or methods.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Types.Objects;

public class SongClassificationObjectDescriptor : ZObjectDescriptor
{
	public SongClassificationObjectDescriptor( IZ.Core.Api.IZTypeMap typeMap )
		: base( typeMap, "SongClassification", "SongClassification", typeof( SongClassification ), false, true, 0 )
	{
	}
}
