using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    public class BookFormatObjectDescriptor : ZObjectDescriptor
    {
        public BookFormatObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "BookFormat", "BookFormat", typeof(Veldetro.Core.WebPages.BookFormat), false, true, (byte)0)
        {
        }
    }
}
