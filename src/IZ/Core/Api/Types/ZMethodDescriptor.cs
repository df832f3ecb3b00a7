using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace IZ.Core.Api.Types
{
    /// <summary>
    /// An API method: a call of a query group, or a computed field of an object. Invoke runs it.
    /// </summary>
    public abstract class ZMethodDescriptor : ZTypeDescriptor
    {
        public ApiExecutionType ExecutionType { get; }

        public List<ZParameterDescriptor> Parameters { get; }

        public Type ReturnType { get; }

        /// <summary>Result sets that select this method as a field of its object (see ZPropertyDescriptor).</summary>
        public HashSet<string> SelectionSets { get; }

        public IApiAuthorize Authorize { get; }

        public bool Nullable { get; }

        protected ZMethodDescriptor(IZTypeMap typeMap, string name, ApiExecutionType executionType,
            List<ZParameterDescriptor> parameters, Type returnType, HashSet<string> selectionSets = null,
            IApiAuthorize ax = null, bool nullable = false) : base(typeMap, name)
        {
            ExecutionType = executionType;
            Parameters = parameters ?? new List<ZParameterDescriptor>();
            ReturnType = returnType;
            SelectionSets = selectionSets ?? new HashSet<string>();
            Authorize = ax;
            Nullable = nullable;
        }

        /// <summary>
        /// Calls the method on o with the arguments in parameter order; a query group's method
        /// returns its IZResult.
        /// </summary>
        public abstract object Invoke(IZContext context, object o, params object[] args);
    }
}
