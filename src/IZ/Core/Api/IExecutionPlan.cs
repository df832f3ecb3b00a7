using IZ.Core.Api.Types;
using IZ.Core.Contexts;

namespace IZ.Core.Api
{
    /// <summary>What a request resolves: the method, the result set and the fields selected.</summary>
    public interface IExecutionPlan
    {
        IZContext Context { get; }

        ZMethodDescriptor Method { get; }

        ResultSet ResultSet { get; }

        GraphSelection Selection { get; }
    }
}
