using System;

namespace IZ.Core.Observability.Logging
{
    /// <summary>
    /// Collects the logging setup of an app; a concrete builder turns it into an <see cref="IZLogger"/>.
    /// </summary>
    public abstract class ZLogBuilder
    {
        public abstract ZLogBuilder TransformObject<T>(Func<T, object> transform);

        public abstract IZLogger Build();
    }
}
