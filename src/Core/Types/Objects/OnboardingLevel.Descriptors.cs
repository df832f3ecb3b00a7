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
    /// Registers the OnboardingLevel enum with no properties. It is flagged as a connection with a
    /// zero value, like its sibling onboarding enums.
    /// </summary>
    public class OnboardingLevelObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingLevelObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingLevel"
            , alias: "OnboardingLevel"
            , type: typeof(Veldetro.Core.Engagement.OnboardingLevel)
            , isRoot: false
            , isConnection: true
            , value: 0b0)
        {
        }
    }
}
