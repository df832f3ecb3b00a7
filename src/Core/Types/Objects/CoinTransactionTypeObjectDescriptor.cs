/*
 * Registers the CoinTransactionType enum under one name for both of the base's names, passing true
 * as the second flag and loading no members.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Coins;

namespace Veldetro.Core.Types.Objects
{
    public class CoinTransactionTypeObjectDescriptor : ZObjectDescriptor {
        public CoinTransactionTypeObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "CoinTransactionType", "CoinTransactionType", typeof(CoinTransactionType), false, true, (byte)0) { }
    }
}
