using System;

namespace IZ.Core.Api.Types
{
    /// <summary>
    /// One parameter of an API method, in declaration order.
    /// </summary>
    public class ZParameterDescriptor : ZTypeDescriptor
    {
        public Type Type { get; }

        public object DefaultValue { get; }

        /// <summary>The subscription topic a subscription's stream is keyed by.</summary>
        public bool IsTopicKey { get; }

        /// <summary>The last message seen, from which a subscription resumes.</summary>
        public bool IsTopicCursor { get; }

        public bool Nullable { get; }

        public ZParameterDescriptor(IZTypeMap typeMap, string name, Type type, object defaultVal = null,
            bool isTopicKey = false, bool isTopicCursor = false, bool nullable = false) : base(typeMap, name)
        {
            Type = type;
            DefaultValue = defaultVal;
            IsTopicKey = isTopicKey;
            IsTopicCursor = isTopicCursor;
            Nullable = nullable;
        }

        /// <summary>A caller may leave the parameter out.</summary>
        public bool IsOptional => Nullable || DefaultValue != null;
    }
}
