/*
 * A model that carries the time it was created.
 */
using System;

namespace IZ.Core.Data
{
    public interface ICreatedAt
    {
        DateTime CreatedAt { get; set; }
    }
}
