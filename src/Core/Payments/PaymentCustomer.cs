using IZ.Core.Data;

namespace Veldetro.Core.Payments
{
    /// <summary>
    /// A customer as the payment provider knows it, keyed by the provider's customer id.
    /// </summary>
    public class PaymentCustomer : ModelId
    {
    }
}
