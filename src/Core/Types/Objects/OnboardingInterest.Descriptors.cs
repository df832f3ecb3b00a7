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
    /// Registers the OnboardingInterest enum with no properties. Name and alias are identical
    /// because enums have no separate input type.
    /// </summary>
    public class OnboardingInterestObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingInterestObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingInterest"
            , alias: "OnboardingInterest"
            , type: typeof(Veldetro.Core.Engagement.OnboardingInterest)
            , isRoot: false
            , isConnection: true
            , value: 0b0)
        {
        }
    }
}
