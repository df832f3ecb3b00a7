/*
 * Describes CreditType with no properties. Both name arguments are "CreditType", and the second
 * flag is true, unlike the other object descriptors here.
 */
namespace Veldetro.Core.Types.Objects;

using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.SongCredits;

public class CreditTypeObjectDescriptor : ZObjectDescriptor
{
    public CreditTypeObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "CreditType", "CreditType", typeof(CreditType), false, true, 0)
    {
    }
}
