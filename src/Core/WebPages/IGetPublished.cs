using System;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A page that is served once its publication moment has passed; null means unscheduled.
    /// </summary>
    public interface IGetPublished
    {
        DateTime? PublishedAt { get; }
    }
}
