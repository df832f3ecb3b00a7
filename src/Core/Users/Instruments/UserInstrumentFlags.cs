/*
 * Bit flags for a user instrument's state, combined in one uint and stored through FlagVal.
 */
using System;

namespace Veldetro.Core.Users.Instruments
{
    [Flags]
    public enum UserInstrumentFlags : uint
    {
        None = 0,
        IsDefault = 1 << 0,
        IsSelected = 1 << 1,
        IsConnected = 1 << 2,
        HasBeenUsed = 1 << 3
    }
}
