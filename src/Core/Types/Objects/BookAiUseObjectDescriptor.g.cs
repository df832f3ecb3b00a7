using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class BookAiUseObjectDescriptor : ZObjectDescriptor
    {
        public BookAiUseObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "BookAiUse", "BookAiUse", typeof(Veldetro.Core.WebPages.BookAiUse), false, true, (byte)0)
        {
        }
    }
}
