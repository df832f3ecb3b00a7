using System;

namespace IZ.Core.Data
{
    internal interface IZQueryRoot
    {
        bool IsRoot { get; }

        Type ElementType { get; }
    }
}
