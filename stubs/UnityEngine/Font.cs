// Stand-in for UnityEngine.Font: a font file loaded from Resources (its bytes kept for text assets built on it).
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        internal Font(string name, byte[] data)
        {
            this.name = name;
            Data = data;
        }

        internal byte[] Data { get; }

        private FontFile _metrics;

        internal FontFile Metrics => _metrics ??= FontFile.Read(Data);
    }
}
