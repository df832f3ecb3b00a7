using UnityEngine;

namespace Lib
{
    /// <summary>
    /// A behaviour that prefab pools hand out and take back; it is told when it leaves and enters
    /// its pool.
    /// </summary>
    public interface IPoolablePrefab
    {
        MonoBehaviour MonoBehaviour { get; }

        RectTransform RectTransform { get; }

        void EnterPool();

        void ExitPool();
    }
}
