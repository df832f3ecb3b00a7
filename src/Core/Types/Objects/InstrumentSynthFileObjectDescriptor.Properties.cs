using IZ.Core.Api.Types;
using IZ.Core.Utils;
#nullable enable

namespace Veldetro.Core.Types.Objects
{
}
