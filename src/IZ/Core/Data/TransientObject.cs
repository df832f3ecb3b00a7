using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Data
{
    /// <summary>
    /// An object that lives within a context and logs through it; it is never stored as such.
    /// </summary>
    public partial class TransientObject : IDisposable
    {
        private static readonly ConcurrentDictionary<Type, (string, PropertyInfo)[]> ObservableProperties = new();

        private IZLogger _logSource;
        private IZLogger _log;
        private string _uuid;
        private Dictionary<string, object> _eventTags;

        public TransientObject()
        {
        }

        public TransientObject(IZContext context)
        {
            Context = context;
        }

        [JsonIgnore, InputIgnore, OutputIgnore]
        public IZContext Context { get; set; }

        /// <summary>
        /// The context's logger (or the app's, without a context), tagged with this type.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public IZLogger Log
        {
            get
            {
                var source = Context?.Log ?? ZEnv.Log;
                if (!ReferenceEquals(source, _logSource))
                {
                    _logSource = source;
                    _log = source?.ForContext(GetType());
                }
                return _log;
            }
        }

        /// <summary>
        /// The id that tells this object apart in logs and events: <see cref="UuidId"/> when the
        /// type has one, else one made for this instance.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public string Uuid => UuidId ?? (_uuid ??= Guid.NewGuid().ToString("N"));

        protected virtual string UuidId => null;

        /// <summary>
        /// The values of the <see cref="ObservableAttribute"/> members, under their observable names.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public Dictionary<string, object> EventProperties =>
            ObservableProperties.GetOrAdd(GetType(), FindObservables).ToDictionary(p => p.Item1, p => p.Item2.GetValue(this));

        /// <summary>
        /// Tags added to the events this object reports.
        /// </summary>
        [JsonIgnore, InputIgnore, OutputIgnore]
        public Dictionary<string, object> EventTags => _eventTags ??= new Dictionary<string, object>();

        [JsonIgnore, InputIgnore, OutputIgnore]
        public bool IsDisposed { get; private set; }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>
        /// Called once the object has been read from JSON in a context.
        /// </summary>
        public virtual void OnDeserialized(IZContext context)
        {
            Context ??= context;
        }

        /// <summary>
        /// A new child with the given key, in this object's context and pointing back at this
        /// object through its member of this type. It is not added to this object's children.
        /// </summary>
        public virtual TData CreateChildModelId<TData, TChildKey>(TChildKey id) where TData : TransientObject, new()
        {
            var child = new TData { Context = Context };
            if (child is ModelKey<TChildKey> keyed) keyed.Id = id;
            else if (child is ModelId model) model.Id = id?.ToString();
            var link = typeof(TData).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && p.PropertyType != typeof(object) && p.PropertyType.IsInstanceOfType(this))
                .OrderByDescending(p => p.PropertyType == GetType())
                .FirstOrDefault();
            link?.SetValue(child, this);
            return child;
        }

        /// <summary>
        /// A new child under a freshly generated key.
        /// </summary>
        public TData CreateChildModelId<TData>() where TData : TransientObject, new() =>
            CreateChildModelId<TData, string>(ModelId.GenerateId());

        private static (string, PropertyInfo)[] FindObservables(Type type) => type
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
            .Select(p => (p.GetCustomAttribute<ObservableAttribute>()?.Name ?? p.Name, p, p.IsDefined(typeof(ObservableAttribute), true)))
            .Where(p => p.Item3)
            .Select(p => (p.Item1, p.Item2))
            .ToArray();
    }
}
