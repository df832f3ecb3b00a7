using System.Collections.Generic;

namespace Veldetro.Core.Recording
{
    // The device selector's "selected index": a remembered value that is no
    // longer among the current keys falls back to the first key rather than
    // being clamped to whichever key happens to land at that index.
    public static class DeviceChoices
    {
        public static int SelectedIndex(IReadOnlyList<string> keys, string stored)
        {
            // With nothing stored, the first device is chosen.
            if (string.IsNullOrEmpty(stored))
            {
                return 0;
            }

            for (var i = 0; i < keys.Count; i++)
            {
                if (keys[i] == stored)
                {
                    return i;
                }
            }

            // A stored value that is no longer listed also gives 0; an empty key list gives 0 too,
            // so callers must check the count.
            return 0;
        }
    }
}
