using System;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data;

namespace IZ.Core.Contexts
{
    public static partial class ZContexts
    {
        /// <summary>
        /// Every stored <typeparamref name="T"/> in the context's store. The result set names the
        /// fields a remote caller asked for; the store hands back whole models.
        /// </summary>
        public static IZQueryable<T> QueryFor<T>(this IZContext context, object resultSet = null,
            DataModelTracking tracking = DataModelTracking.Full) =>
            ZQueryable<T>.Root(new ZQueryProvider(context, context?.Data as ZMemoryDataRepository, tracking));

        public static IZQueryable<T> QueryFor<T>(this IZContext context, DataModelTracking identityResolution) =>
            QueryFor<T>(context, null, identityResolution);

        public static IZQueryable<T> QueryForModelId<T, TId>(this IZContext context, TId id) =>
            DataModelLoader.QueryForId<T, TId>(context, id);

        public static Task<T> LoadRequiredModelId<T>(this IZContext context, string id) =>
            DataModelLoader.LoadRequiredModelId<T>(context, id);

        /// <summary>
        /// A new model in the context with a fresh id (or the given one); it is stored once added and saved.
        /// </summary>
        public static T CreateModelId<T>(this IZContext context, string id = null) =>
            ZDataModels.IdProperty(typeof(T))?.PropertyType == typeof(string)
                ? CreateModelId<T, string>(context, id ?? ModelId.GenerateId())
                : CreateModelId<T, string>(context, null);

        public static T CreateModelId<T, TId>(this IZContext context, TId id)
        {
            var model = (T)Activator.CreateInstance(typeof(T), true);
            if (model is TransientObject transient) transient.Context = context;
            var idProperty = ZDataModels.IdProperty(typeof(T));
            if (id != null && idProperty != null && idProperty.CanWrite) idProperty.SetValue(model, id);
            return model;
        }

        /// <summary>
        /// Updates the first model the query finds, or creates one, then saves it; the callback is
        /// told which of the two it is filling in.
        /// </summary>
        public static Task<T> UpsertModel<T>(this IZContext context, IQueryable<T> query, Func<T, DataState, Task> update) =>
            DataModelLoader.UpsertModel(query, update);
    }
}
