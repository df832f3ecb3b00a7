/*
 * Registers ZP2PAccessibility in the type map, using its own name for both name arguments.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.P2P.Data;

namespace Veldetro.Core.Types.Objects;

public class ZP2PAccessibilityObjectDescriptor
    (IZTypeMap typeMap) : ZObjectDescriptor(typeMap, "ZP2PAccessibility", "ZP2PAccessibility", typeof(ZP2PAccessibility), false, true);
