/*
 * Registers OnboardingLevel as a scalar type with no property descriptors, using the type name for
 * both its output and input names and a zero type code.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    public class OnboardingLevelObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingLevelObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingLevel"
            , inputName: "OnboardingLevel"
            , type: typeof(Veldetro.Core.Engagement.OnboardingLevel)
            , isInterface: false
            , isScalar: true
            , typeCode: 0b0)
        {
        }
    }
}
