/*
 * Registers SoundFontChannel with the type map under one name for both slots, with base arguments
 * false, true, 0 and no properties loaded.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{
    public class SoundFontChannelObjectDescriptor : ZObjectDescriptor
    {
        public SoundFontChannelObjectDescriptor(IZTypeMap typeMap)
            :
            base(typeMap, "SoundFontChannel", "SoundFontChannel",
                typeof(SoundFontChannel), false, true, 0)
        {
        }
    }
}
