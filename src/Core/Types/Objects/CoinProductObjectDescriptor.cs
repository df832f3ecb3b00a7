/*
 * Describes the coins CoinProduct type to the type map. The object descriptor loads thirteen
 * property descriptors, followed by two method descriptors named GetDownloads and GetTransactions.
 * Title, CoinCost, Downloads, Transactions and Id are writable: CoinCost is unboxed through
 * ushort?, and the reference-typed members go through ZTypeDescriptor.RequireReference.
 * ProductCategory and KeyId are get-only and flagged ignored for input and output. KeyId and Id
 * are marked inherited, while ProductCategory is not. Downloads and Transactions carry "Full" in
 * their string set argument.
 */
using System;
using System.Collections.Generic;

using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Coins;
using Veldetro.Core.Files;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registered as "CoinProduct", with "CoinProductInput" as its second name.
    /// </summary>
    public class CoinProductObjectDescriptor : ZObjectDescriptor
    {
        public CoinProductObjectDescriptor(IZTypeMap typeMap): base(typeMap, "CoinProduct", "CoinProductInput", typeof(CoinProduct), false, false, 0)
        {
            // Loads the product-specific members, then the identifier members, then the inherited
            // event, Log and Context members.
            LoadProperty(new CoinProductObjectDescriptor_ProductCategory_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Title_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_CoinCost_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Downloads_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Transactions_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new CoinProductObjectDescriptor_Context_Property(typeMap));
            // Method descriptors are loaded after all property descriptors.
            LoadMethod(new CoinProductObjectDescriptor_GetDownloads_Method(typeMap));
            LoadMethod(new CoinProductObjectDescriptor_GetTransactions_Method(typeMap));
        }        
    }
    public class CoinProductObjectDescriptor_ProductCategory_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ProductCategory is flagged ignored for input and output but, unlike KeyId, is not marked
        /// inherited; it overrides only GetValue.
        /// </summary>
        public CoinProductObjectDescriptor_ProductCategory_Property(IZTypeMap typeMap): base(typeMap, "ProductCategory", "productCategory", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).ProductCategory; }
    }
    public class CoinProductObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public CoinProductObjectDescriptor_Title_Property(IZTypeMap typeMap): base(typeMap, "Title", "title", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Title; }
        /// <summary>
        /// Stores the result of RequireReference&lt;string&gt; for the raw value under the name
        /// "Title".
        /// </summary>
        public override void SetValue(object o, object val) { (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Title = ZTypeDescriptor.RequireReference<string>(val, "Title"); }
    }
    public class CoinProductObjectDescriptor_CoinCost_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Declared with typeof(ushort) and a boxed (ushort)0 default argument, matching the 0 the
        /// setter substitutes for null, so a cost ranges from 0 to 65535.
        /// </summary>
        public CoinProductObjectDescriptor_CoinCost_Property(IZTypeMap typeMap): base(typeMap, "CoinCost", "coinCost", typeof(ushort), (ushort)0, new HashSet<string>() { }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).CoinCost; }
        /// <summary>
        /// Unboxes through ushort?, so null stores 0 and a boxed ushort such as 250 stores 250. A
        /// boxed int 250 is not converted; it throws InvalidCastException, so callers must supply
        /// the exact ushort type.
        /// </summary>
        public override void SetValue(object o, object val) { (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).CoinCost = (ushort?)val ?? (ushort)0; }
    }
    public class CoinProductObjectDescriptor_Downloads_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as List&lt;DataFile&gt;, with "Full" as the one entry in its string set argument,
        /// the same as Transactions.
        /// </summary>
        public CoinProductObjectDescriptor_Downloads_Property(IZTypeMap typeMap): base(typeMap, "Downloads", "downloads", typeof(List<DataFile>), null, new HashSet<string>() { "Full" }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Downloads; }
        /// <summary>
        /// Passes the raw value and the name "Downloads" to
        /// RequireReference&lt;List&lt;DataFile&gt;&gt; and stores its result.
        /// </summary>
        public override void SetValue(object o, object val) { (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Downloads = ZTypeDescriptor.RequireReference<List<DataFile>>(val, "Downloads"); }
    }
    public class CoinProductObjectDescriptor_Transactions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as List&lt;CoinTransaction&gt;, with "Full" in its string set argument.
        /// </summary>
        public CoinProductObjectDescriptor_Transactions_Property(IZTypeMap typeMap): base(typeMap, "Transactions", "transactions", typeof(List<CoinTransaction>), null, new HashSet<string>() { "Full" }, null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Transactions; }
        /// <summary>
        /// Stores what RequireReference&lt;List&lt;CoinTransaction&gt;&gt; returns under the name
        /// "Transactions".
        /// </summary>
        public override void SetValue(object o, object val) { (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Transactions = ZTypeDescriptor.RequireReference<List<CoinTransaction>>(val, "Transactions"); }
    }
    public class CoinProductObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Id is both settable and inherited, and it carries no ignore flags, unlike KeyId below.
        /// </summary>
        public CoinProductObjectDescriptor_Id_Property(IZTypeMap typeMap): base(typeMap, "Id", "id", typeof(string), null, new HashSet<string>() { }, null, false) {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Id; }
        /// <summary>
        /// Routes the value and the name "Id" through RequireReference&lt;string&gt; before
        /// assigning it.
        /// </summary>
        public override void SetValue(object o, object val) { (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).Id = ZTypeDescriptor.RequireReference<string>(val, "Id"); }
    }
    public class CoinProductObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// KeyId's final base argument is true, like ChangePasswordArgs Token and Password. It is
        /// flagged ignored for input and output, marked inherited, and left without a setter.
        /// </summary>
        public CoinProductObjectDescriptor_KeyId_Property(IZTypeMap typeMap): base(typeMap, "KeyId", "keyId", typeof(string), null, new HashSet<string>() { }, null, true) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o) { return (o as CoinProduct ?? throw new NullReferenceException($"{o.GetType()} is not a CoinProduct")).KeyId; }
    }

}
