// Stand-in for the program's server: the payment provider, which answers unpaid.
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Payments;

namespace Veldetro.Server
{
    /// <summary>
    /// Checkouts that never complete: each opens a checkout page on this server, and no plan
    /// is ever paid unless a test marks it so itself.
    /// </summary>
    public class UnpaidPayments : IPaymentManager
    {
        private readonly HashSet<(string, string)> _paid = new HashSet<(string, string)>();
        private readonly string _origin;

        public UnpaidPayments(IZContext context, string origin)
        {
            Context = context;
            _origin = origin;
        }

        public IZContext Context { get; }

        /// <summary>The checkouts opened, in order: who, which plan, where to return.</summary>
        public List<(string UserId, string Plan, string ReturnPath)> Checkouts { get; } = new List<(string, string, string)>();

        public Task<string> CheckoutUrl(string userId, string plan, string returnPath)
        {
            if (string.IsNullOrEmpty(plan))
            {
                throw new ParameterZException(Context, "No plan to check out");
            }
            lock (Checkouts)
            {
                Checkouts.Add((userId, plan, returnPath));
                return Task.FromResult($"{_origin}/checkout/{System.Uri.EscapeDataString(plan)}?user={System.Uri.EscapeDataString(userId ?? "")}&checkout={Checkouts.Count}");
            }
        }

        /// <summary>Whether a checkout was opened for the plan.</summary>
        public bool Opened(string plan)
        {
            lock (Checkouts)
            {
                return Checkouts.Exists(c => c.Plan == plan);
            }
        }

        public bool IsPaid(string userId, string plan)
        {
            lock (_paid)
            {
                return _paid.Contains((userId, plan));
            }
        }

        /// <summary>Only a test calls this.</summary>
        public void MarkPaid(string userId, string plan)
        {
            lock (_paid)
            {
                _paid.Add((userId, plan));
            }
        }
    }
}
