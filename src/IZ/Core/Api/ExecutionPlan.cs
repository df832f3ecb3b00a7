using System;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;

namespace IZ.Core.Api
{
    /// <summary>
    /// A group's method looked up in the type map, with the field it is called by and the
    /// selection of its result for a result set.
    /// </summary>
    public class ExecutionPlan : IExecutionPlan
    {
        public IZContext Context { get; }

        public IZTypeMap TypeMap { get; }

        public Type GroupType { get; }

        public ApiExecutionType ExecutionType { get; }

        public string FieldName { get; }

        public ZMethodDescriptor Method { get; }

        public ResultSet ResultSet { get; }

        public GraphSelection Selection { get; }

        public ExecutionPlan(IZContext context, IZTypeMap typeMap, Type groupType, string methodName, ResultSet resultSet)
        {
            Context = context;
            TypeMap = typeMap;
            GroupType = groupType;
            ExecutionType = ZTypeMaps.GetExecutionType(ZTypeMaps.GetKind(groupType));
            var entry = typeMap.FindMethod(groupType, methodName);
            FieldName = entry.Key;
            Method = entry.Value;
            ResultSet = resultSet ?? new ResultSet();
            Selection = GraphSelection.Build(typeMap, Method.ReturnType, ResultSet.Name);
        }

        /// <summary>The plan of a group's method, on the type map the context provides.</summary>
        public static ExecutionPlan Load(IZContext context, Type parentClass, string methodName, ResultSet resultSet) =>
            new ExecutionPlan(context, ZContexts.GetRequiredService<IZTypeMap>(context), parentClass, methodName, resultSet);
    }
}
