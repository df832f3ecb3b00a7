// Stand-in for UnityEngine.Rendering.CommandBuffer: a recorded list of draw commands that Graphics.ExecuteCommandBuffer replays.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class CommandBuffer : IDisposable
    {
        internal readonly List<Action<GraphicsState>> Commands = new List<Action<GraphicsState>>();

        public string name { get; set; }

        public void Clear() => Commands.Clear();

        public void SetRenderTarget(RenderTexture rt) => Commands.Add(s => s.Target = rt);

        /// <summary>
        /// Ignores clearDepth and, with no earlier SetRenderTarget, clears nothing, where Unity
        /// clears whatever target is current.
        /// </summary>
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor) => Commands.Add(s =>
        {
            if (clearColor && s.Target != null)
            {
                Array.Fill(s.Target.Target(), (Color32)backgroundColor);
            }
        });

        public void SetViewProjectionMatrices(Matrix4x4 view, Matrix4x4 proj) => Commands.Add(s => s.ViewProjection = proj * view);

        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material) => Commands.Add(s => s.Draw(mesh, matrix, material));

        public void Release() => Commands.Clear();

        public void Dispose() => Release();
    }
}
