using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;

namespace IZ.Core.Api
{
    /// <summary>
    /// The descriptors of every API call and type: methods by kind (ZQueryBase, ZMutationBase,
    /// ZSubscriptionBase), group type and field name; objects by type name.
    /// </summary>
    public interface IZTypeMap
    {
        Dictionary<string, ZTypeDescriptor> ApiTypes { get; }

        Dictionary<Type, Dictionary<Type, Dictionary<string, ZMethodDescriptor>>> ApiMethods { get; }

        Dictionary<string, ZObjectDescriptor> ApiObjects { get; }
    }
}
