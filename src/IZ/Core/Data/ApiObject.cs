using IZ.Core.Contexts;

namespace IZ.Core.Data
{
    /// <summary>
    /// An object the API returns that is not stored.
    /// </summary>
    public class ApiObject : TransientObject
    {
        public ApiObject(IZContext context) : base(context)
        {
        }
    }
}
