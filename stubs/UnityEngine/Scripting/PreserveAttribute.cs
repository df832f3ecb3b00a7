// Stand-in for UnityEngine.Scripting.PreserveAttribute: marks code the linker must keep.
using System;

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class PreserveAttribute : Attribute
    {
    }
}
