/*
 * Holds a user's subscription as the payment provider reports it, with ids that link to the
 * customer, the price and the checkout. GetCheckout loads the linked checkout through the Checkout
 * member, marked optional. GetInvoices finds the invoices whose SubscriptionId equals this
 * record's Id, so the link is kept on the invoice side.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Data.Attributes;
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

        public string PriceId { get; set; }

        public string CustomerId { get; set; }

        public PaymentCustomer Customer { get; set; }

        /// <summary>
        /// The currency is kept apart from BasePriceUsd, which is always in US cents: 999 means
        /// $9.99, whatever currency is billed.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// The plan's price before discounts, in US cents.
        /// </summary>
        public uint BasePriceUsd { get; set; }

        public DateTime? TrialStart { get; set; }

        public DateTime? TrialEnd { get; set; }

        public DateTime? CancelAt { get; set; }

        public DateTime? CanceledAt { get; set; }

        public DateTime? NextPendingInvoiceItemInvoice { get; set; }

        public string CheckoutId { get; set; }

        public PaymentCheckout Checkout { get; set; }

        [ApiFormat("Full")]
        public List<PaymentInvoice> Invoices { get; set; }

        /// <summary>
        /// Resolves the Checkout member by its name. Optional lets a subscription that has no
        /// checkout still resolve.
        /// </summary>
        public Task<PaymentCheckout> GetCheckout() => ResolveLocalId<PaymentCheckout>(nameof(Checkout)).Optional();

        /// <summary>
        /// Matches PaymentInvoice.SubscriptionId against Id. An invoice therefore shows up here
        /// only if its own SubscriptionId is set to this subscription.
        /// </summary>
        [ApiFormat("Full")]
        public Task<PaymentInvoice[]> GetInvoices() =>
            ResolveArray<PaymentInvoice>(Id, nameof(Invoices), nameof(PaymentInvoice.SubscriptionId));
    }
}
