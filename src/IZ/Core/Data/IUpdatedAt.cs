/*
 * A model carrying a nullable time of its last update.
 */
using System;

namespace IZ.Core.Data
{
    public interface IUpdatedAt
    {
        DateTime? UpdatedAt { get; set; }
    }
}
