using System;

namespace Veldetro.Core.WebPages.Products
{
    /// <summary>Own marks the maker's own product; Retired, one no longer offered.</summary>
    [Flags]
    public enum AmazonProductFlags : uint
    {
        None = 0,
        Own = 1 << 0,
        Retired = 1 << 1,
    }
}
