/*
 * Bit flags of a page action; only None (zero) is declared.
 */
using System;

namespace Veldetro.Core.WebPages
{
    [Flags]
    public enum WebPageActionFlags : uint
    {
        None = 0,
    }
}
