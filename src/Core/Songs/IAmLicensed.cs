/*
 * Soft-deletable, possibly owned content carrying a license and an attribution line, with context
 * and logging.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using Veldetro.Core.Users;

namespace Veldetro.Core.Songs {
  public interface IAmLicensed : IMightBeOwned, IHaveContext, IGetLogged, ISoftDelete {
    License License { get; }
    string AttributionLine { get; }
  }
}
