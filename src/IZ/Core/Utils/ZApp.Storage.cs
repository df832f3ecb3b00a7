using IZ.Core.Contexts;

namespace IZ.Core.Utils
{
    public abstract partial class ZApp
    {
        /// <summary>The app's folders and assets, set once its settings are read.</summary>
        public ApplicationStorage Storage { get; set; }
    }
}
