/*
 * Builds the type-map descriptor for PaymentSubscription under the name "PaymentSubscription" with
 * input name "PaymentSubscriptionInput". It loads twenty-seven property descriptors and then three
 * method descriptors, each created with the same typeMap. The property list runs from Id through
 * the subscription's own fields, dates, related objects and their ids. It ends with the same
 * KeyId-to-Context sequence that the PaymentInvoice descriptor loads.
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
	public class PaymentSubscriptionObjectDescriptor : ZObjectDescriptor
	{
		public PaymentSubscriptionObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "PaymentSubscription", "PaymentSubscriptionInput", typeof(PaymentSubscription))
		{
			// Start Local Script - Properties
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_PriceId_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_ProductName_Property(typeMap));
            // Customer and CustomerId load as a pair, as do Checkout and CheckoutId below; User
            // and UserId also appear together, with the id first.
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Customer_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_CustomerId_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Status_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Currency_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_BasePriceUsd_Property(typeMap));
            // StartDate and TrialStart differ in nullability: StartDate falls back to
            // default(DateTime) on null, while TrialStart stores null.
            LoadProperty(new PaymentSubscriptionObjectDescriptor_StartDate_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_TrialStart_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_TrialEnd_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_CancelAt_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_CanceledAt_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_EndedAt_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_NextPendingInvoiceItemInvoice_Property(typeMap));
            // Checkout, Invoices and User are loaded as properties here, and GetCheckout,
            // GetInvoices and GetUser method descriptors are also loaded after the property list.
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Checkout_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_CheckoutId_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Invoices_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_User_Property(typeMap));
            // From KeyId to Context the entries repeat the end of the PaymentInvoice descriptor's
            // list in the same order.
            LoadProperty(new PaymentSubscriptionObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new PaymentSubscriptionObjectDescriptor_Context_Property(typeMap));
			// End Local Script - Properties

			// Start Local Script - Methods
            LoadMethod(new PaymentSubscriptionObjectDescriptor_GetCheckout_Method(typeMap));
            // Methods load only after every property has been registered; GetUser follows
            // GetCheckout and GetInvoices.
            LoadMethod(new PaymentSubscriptionObjectDescriptor_GetInvoices_Method(typeMap));
            LoadMethod(new PaymentSubscriptionObjectDescriptor_GetUser_Method(typeMap));
			// End Local Script - Methods
		}
		// Start Local Script - Members
		// End Local Script - Members
	}
}
