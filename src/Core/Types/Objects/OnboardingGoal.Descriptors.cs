using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Api.Schema.Types.Inbuilt;
using IZ.Core.Api.Parsing.GraphQL;
using IZ.Core.Api.Schema.Parsing;
using IZ.Core.Api.Types.Parsing.GraphQL;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registers the OnboardingGoal enum with no properties. It uses the same connection flag and
    /// zero value as the other onboarding option enums.
    /// </summary>
    public class OnboardingGoalObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingGoalObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingGoal"
            , alias: "OnboardingGoal"
            , type: typeof(Veldetro.Core.Engagement.OnboardingGoal)
            , isRoot: false
            , isConnection: true
            , value: 0b0)
        {
        }
    }
}
