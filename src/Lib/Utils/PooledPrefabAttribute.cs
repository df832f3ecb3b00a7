using System;

namespace Lib.Utils
{
    /// <summary>
    /// Marks a public prefab field whose instances the owner spawns from a pool.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PooledPrefabAttribute : Attribute
    {
    }
}
