/*
 * Builds a checkout URL for a user and plan, along with a path to return to.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability;

namespace Veldetro.Core.Payments {
  public interface IPaymentManager : IHaveContext, IGetLogged {
    Task<string> CheckoutUrl(string userId, string plan, string returnPath);
  }
}
