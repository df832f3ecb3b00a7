using Veldetro.Core.Auth;
using Veldetro.Core.Meta;

namespace Veldetro.Core.Payments
{
    /// <summary>
    /// A checkout session opened with the payment provider for a user; Status is the provider's word ("open", "complete", "expired").
    /// </summary>
    public class PaymentCheckout : UserModelId
    {
        public string Status { get; set; }

        public string CustomerId { get; set; }

        public PaymentCustomer Customer { get; set; }

        public string ClientReferenceId { get; set; }

        public string IpAddressId { get; set; }

        public IpAddress IpAddress { get; set; }
    }
}
