/*
 * Builds the type-map descriptor for PaymentInvoice under the name "PaymentInvoice" with input
 * name "PaymentInvoiceInput", and registers fourteen property descriptors for it, each constructed
 * with the same typeMap; no methods are registered.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using MessagePack;
using Veldetro.Core.Payments;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
	public class PaymentInvoiceObjectDescriptor : ZObjectDescriptor
	{
		public PaymentInvoiceObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "PaymentInvoice", "PaymentInvoiceInput", typeof(PaymentInvoice))
		{
			// Start Local Script - Properties
            LoadProperty(new PaymentInvoiceObjectDescriptor_Status_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_Total_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_Customer_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_CustomerId_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_Subscription_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_SubscriptionId_Property(typeMap));
            // Id and everything loaded after it are the descriptors flagged IsInherited; the six
            // loaded before it are the invoice's own fields.
            LoadProperty(new PaymentInvoiceObjectDescriptor_Id_Property(typeMap));
            // KeyId through Log have no setter, so loading them exposes reads only; Context,
            // loaded last, is the one member of the hidden group that can be set.
            LoadProperty(new PaymentInvoiceObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new PaymentInvoiceObjectDescriptor_Context_Property(typeMap));
			// End Local Script - Properties

			// Start Local Script - Methods
			// End Local Script - Methods
		}
		// Start Local Script - Members
		// End Local Script - Members
	}
}
