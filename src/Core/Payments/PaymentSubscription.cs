using System;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Payments
{
    /// <summary>
    /// A user's subscription as the payment provider reports it; Status is the provider's word ("active", "trialing", "canceled"...).
    /// </summary>
    public class PaymentSubscription : UserModelId
    {
        public string ProductName { get; set; }

        public string Status { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime? EndedAt { get; set; }
    }
}
