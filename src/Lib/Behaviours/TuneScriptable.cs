/*
 * Empty ScriptableObject subclass that adds no members of its own.
 */
namespace Lib.Behaviours
{
    using Cysharp.Threading.Tasks;
    using IZ.Core.Contexts;
    using Lib.Utils;
    using Serilog.Events;
    using UnityEngine;

    public class TuneScriptable : ScriptableObject
    {
    }
}
