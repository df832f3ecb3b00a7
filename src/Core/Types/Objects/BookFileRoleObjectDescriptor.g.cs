using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class BookFileRoleObjectDescriptor : ZObjectDescriptor
    {
        public BookFileRoleObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "BookFileRole", "BookFileRole", typeof(Veldetro.Core.WebPages.BookFileRole), false, true, (byte)0)
        {
        }
    }
}
