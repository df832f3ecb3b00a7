/*
 * Registers the built-in byte type with the type map as "Byte" under both names, loading no
 * properties or methods.
 */
using System;

using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Files;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Objects
{
    public class ByteObjectDescriptor : ZObjectDescriptor
    {
        public ByteObjectDescriptor(IZTypeMap typeMap): base(typeMap, "Byte", "Byte", typeof(byte), false, true, 0)
        {
        }        
    }

}
