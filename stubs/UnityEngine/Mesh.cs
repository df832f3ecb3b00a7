// Stand-in for UnityEngine.Mesh: vertices, UVs, colours and triangles held in memory.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        /// <summary>
        /// Unity copies the array on get and set, while this stub shares it.
        /// </summary>
        public Vector3[] vertices { get; set; } = Array.Empty<Vector3>();

        public Vector2[] uv { get; set; } = Array.Empty<Vector2>();

        public Color32[] colors32 { get; set; } = Array.Empty<Color32>();

        public int[] triangles { get; set; } = Array.Empty<int>();

        public bool IsDynamic { get; private set; }

        public void MarkDynamic() => IsDynamic = true;

        public void Clear()
        {
            vertices = Array.Empty<Vector3>();
            uv = Array.Empty<Vector2>();
            colors32 = Array.Empty<Color32>();
            triangles = Array.Empty<int>();
        }
    }
}
