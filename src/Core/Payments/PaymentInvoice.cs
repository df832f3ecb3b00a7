using IZ.Core.Data;

namespace Veldetro.Core.Payments
{
    /// <summary>
    /// An invoice of a subscription as the payment provider reports it; Total is in the currency's smallest unit.
    /// </summary>
    public class PaymentInvoice : ModelId
    {
        public string Status { get; set; }

        public long Total { get; set; }

        public string CustomerId { get; set; }

        public PaymentCustomer Customer { get; set; }

        public string SubscriptionId { get; set; }

        public PaymentSubscription Subscription { get; set; }
    }
}
