using System;

namespace IZ.Core.Utils
{
    public static class EnumUtils
    {
        /// <summary>The member name in kebab case: SheetMusic gives sheet-music.</summary>
        public static string ToKebabCase(this Enum value, bool lower = true) => value.ToString().ToKebabCase(lower);
    }
}
