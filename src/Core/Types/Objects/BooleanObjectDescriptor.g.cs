using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using System;

namespace Veldetro.Core.Types.Objects
{
    public class BooleanObjectDescriptor : ZObjectDescriptor
    {
        public BooleanObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Boolean", "Boolean", typeof(bool), false, true, (byte)0)
        {
        }
    }
}
