/*
 * Registers ZUserRole in the type map, using ZUserRole for both name arguments.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;

namespace Veldetro.Core.Types.Objects;

public class ZUserRoleObjectDescriptor(IZTypeMap typeMap) : ZObjectDescriptor(typeMap, "ZUserRole", "ZUserRole", typeof(ZUserRole), false, true);
