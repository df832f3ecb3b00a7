/*
 * Registers OnboardingInterest as a scalar type with no property descriptors, using the type name
 * for both its output and input names and a zero type code.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{
    public class OnboardingInterestObjectDescriptor : ZObjectDescriptor
    {
        public OnboardingInterestObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OnboardingInterest"
            , inputName: "OnboardingInterest"
            , type: typeof(Veldetro.Core.Engagement.OnboardingInterest)
            , isInterface: false
            , isScalar: true
            , typeCode: 0b0)
        {
        }
    }
}
