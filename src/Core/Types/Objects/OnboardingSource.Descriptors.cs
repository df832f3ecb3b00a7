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
    /// Registers the OnboardingSource enum with no properties, using the same flags as the other
    /// onboarding enums.
    /// </summary>
    public class OnboardingSourceObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingSourceObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingSource"
            , alias: "OnboardingSource"
            , type: typeof(Veldetro.Core.Engagement.OnboardingSource)
            , isRoot: false
            , isConnection: true
            , value: 0b0)
        {
        }
    }
}
