/*
 * A contextual, logged object that exposes one URL slug string.
 */
using IZ.Core.Contexts;
using IZ.Core.Observability;
namespace Veldetro.Core.Api;
public interface IUrlSlug : IHaveContext, IHaveLogger, IGetLogged
{
    string Slug { get; }
}
