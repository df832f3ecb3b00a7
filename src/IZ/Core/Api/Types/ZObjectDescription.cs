using System;

namespace IZ.Core.Api.Types
{
    /// <summary>Marks a class as a generated API descriptor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ZObjectDescription : Attribute
    {
    }
}
