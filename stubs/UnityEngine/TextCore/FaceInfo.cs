// Stand-in for UnityEngine.TextCore.FaceInfo: a font face's metrics at its sampling point size.
namespace UnityEngine.TextCore
{
    public struct FaceInfo
    {
        public string familyName { get; set; }

        public float pointSize { get; set; }

        public float ascentLine { get; set; }

        public float descentLine { get; set; }

        public float lineHeight { get; set; }
    }
}
