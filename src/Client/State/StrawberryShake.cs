namespace Veldetro.Client.State
{
    using StrawberryShake;
    using StrawberryShake.Json;
    using StrawberryShake.Serialization;
    using System;
    using System.Buffers;
    using System.Collections.Generic;
    using System.Text.Json;
    using System.Runtime.CompilerServices;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsBuilder
        : global::StrawberryShake.OperationResultBuilder<global::Veldetro.Client.State.IGetSongsResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Veldetro.Client.State.NoteName> _noteNameParser;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Double, global::System.Double> _floatParser;

        public GetSongsBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<global::Veldetro.Client.State.IGetSongsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _noteNameParser = serializerResolver.GetLeafValueParser<global::System.String, global::Veldetro.Client.State.NoteName>("NoteName") ?? throw new System.ArgumentException("No serializer for type `NoteName` found.");
            _floatParser = serializerResolver.GetLeafValueParser<global::System.Double, global::System.Double>("Float") ?? throw new System.ArgumentException("No serializer for type `Float` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::Veldetro.Client.State.IGetSongsResult> ResultDataFactory { get; }

            protected override IOperationResultDataInfo BuildData(JsonElement obj)
            {
                var path = new HashSet<EntityId>();

                var __snapshot = default(IEntityStoreSnapshot);

                _entityStore.Update(session =>
                {
                    __snapshot = session.CurrentSnapshot;
                });

                return new GetSongsResultInfo(
                    Deserialize_NonNullableIGetSongs_Songs(obj.GetPropertyOrNull("songs")),
                    path,
                    __snapshot.Version);
            }

            private global::Veldetro.Client.State.NotePitchData Deserialize_NonNullableIGetSongs_Songs(global::System.Nullable<global::System.Text.Json.JsonElement> obj)
            {
                if (!obj.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                {
                    throw new global::System.ArgumentNullException();
                }

                global::System.String __typename_0 = string.Empty;

                __typename_0 = obj.Value.GetProperty("__typename").GetString();

                if(__typename_0?.Equals("NotePitch", global::System.StringComparison.Ordinal) == true)
                {
                    return new global::Veldetro.Client.State.NotePitchData(
                        __typename_0,
                            noteName: Deserialize_NonNullableNoteName(obj.GetPropertyOrNull("noteName")),
                            pitch: Deserialize_NonNullableDouble(obj.GetPropertyOrNull("pitch")));
                }
                throw new NotSupportedException();
            }

            private global::Veldetro.Client.State.NoteName Deserialize_NonNullableNoteName(global::System.Nullable<global::System.Text.Json.JsonElement> obj)
            {
                if (!obj.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                {
                    throw new global::System.ArgumentNullException();
                }

                return _noteNameParser.Parse(obj.Value.GetString());
            }

            private global::System.Double Deserialize_NonNullableDouble(global::System.Nullable<global::System.Text.Json.JsonElement> obj)
            {
                if (!obj.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }

                if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                {
                    throw new global::System.ArgumentNullException();
                }

                return _floatParser.Parse(obj.Value.GetDouble());
            }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class NotePitchData
    {
        public NotePitchData(global::System.String __typename, global::System.Nullable<global::Veldetro.Client.State.NoteName> noteName = default(global::Veldetro.Client.State.NoteName?), global::System.Nullable<global::System.Double> pitch = default(global::System.Double?))
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.NoteName = noteName;
            Pitch = pitch;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::Veldetro.Client.State.NoteName> NoteName { get; }

        public global::System.Nullable<global::System.Double> Pitch { get; }
    }
}

namespace Veldetro.Client.State
{
    using StrawberryShake;
    using System;
    using System.Buffers;
    using System.Collections.Generic;
    using System.Text.Json;
    using System.Runtime.CompilerServices;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class TuneQueryEntityIdFactory :
        global::StrawberryShake.IEntityIdSerializer
    {
        private static readonly global::System.Text.Json.JsonWriterOptions _options =
        new global::System.Text.Json.JsonWriterOptions
        {
            Indented = false
        };

        public global::StrawberryShake.EntityId Parse(global::System.Text.Json.JsonElement obj)
        {
            var typeName = obj.GetProperty("__typename").GetString();

            throw new global::System.NotSupportedException();
        }

        public global::System.String Format(global::StrawberryShake.EntityId entityId)
        {
            var name = entityId.Name;

            throw new global::System.NotSupportedException();
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class TuneQueryStoreAccessor
        : global::StrawberryShake.StoreAccessor
    {
        public TuneQueryStoreAccessor(
            global::StrawberryShake.IOperationStore operationStore,
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer entityIdSerializer,
            global::System.Collections.Generic.IEnumerable<global::StrawberryShake.IOperationRequestFactory> requestFactories,
            global::System.Collections.Generic.IEnumerable<global::StrawberryShake.IOperationResultDataFactory> resultDataFactories)
            : base(operationStore, entityStore, entityIdSerializer, requestFactories, resultDataFactories)
        {
        }
    }
}
