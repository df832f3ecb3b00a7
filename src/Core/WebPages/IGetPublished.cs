using System;

namespace Veldetro.Core.WebPages
{
    /// <summary>Content with a publication time; null means not scheduled.</summary>
    public interface IGetPublished
    {
        DateTime? PublishedAt { get; }
    }
}
