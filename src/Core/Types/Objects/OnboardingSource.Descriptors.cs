using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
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
            , inputName: "OnboardingSource"
            , type: typeof(Veldetro.Core.Engagement.OnboardingSource)
            , isInterface: false
            , isScalar: true
            , typeCode: 0b0)
        {
        }
    }
}
