// Stand-in for UnityEngine.Rendering.GraphicsDeviceType: the graphics API in use (none here).
namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        OpenGLCore = 17,
        Null = 4,
        Vulkan = 21
    }
}
