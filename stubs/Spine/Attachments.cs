// Stand-in for Spine's attachments: textured regions and meshes placed on a bone, with a colour.
using System;

namespace Spine
{
    public abstract class Attachment
    {
        protected Attachment(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Path { get; set; }

        public float R { get; set; } = 1;

        public float G { get; set; } = 1;

        public float B { get; set; } = 1;

        public float A { get; set; } = 1;

        public abstract Attachment Copy();

        protected T CopyColour<T>(T copy) where T : Attachment
        {
            copy.Path = Path;
            copy.R = R;
            copy.G = G;
            copy.B = B;
            copy.A = A;
            return copy;
        }
    }

    public class RegionAttachment : Attachment
    {
        public RegionAttachment(string name) : base(name)
        {
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Rotation { get; set; }

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>Texture coordinates of the four corners: bottom-left, top-left, top-right, bottom-right.</summary>
        public float[] UVs { get; set; } = { 0, 0, 0, 1, 1, 1, 1, 0 };

        public override Attachment Copy()
        {
            var copy = CopyColour(new RegionAttachment(Name));
            copy.X = X;
            copy.Y = Y;
            copy.Rotation = Rotation;
            copy.ScaleX = ScaleX;
            copy.ScaleY = ScaleY;
            copy.Width = Width;
            copy.Height = Height;
            copy.UVs = (float[])UVs.Clone();
            return copy;
        }

        public void ComputeWorldVertices(Bone bone, float[] worldVertices, int offset, int stride = 2)
        {
            float hw = Width / 2 * ScaleX, hh = Height / 2 * ScaleY;
            double r = Rotation * Math.PI / 180;
            float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
            var corners = new[] { (-hw, -hh), (-hw, hh), (hw, hh), (hw, -hh) };
            for (int i = 0; i < 4; i++)
            {
                var (cx, cy) = corners[i];
                float lx = X + cx * cos - cy * sin, ly = Y + cx * sin + cy * cos;
                bone.LocalToWorld(lx, ly, out worldVertices[offset + i * stride], out worldVertices[offset + i * stride + 1]);
            }
        }
    }

    public class MeshAttachment : Attachment
    {
        public MeshAttachment(string name) : base(name)
        {
        }

        /// <summary>Vertex positions relative to the slot's bone, x and y pairs.</summary>
        public float[] Vertices { get; set; } = Array.Empty<float>();

        public float[] UVs { get; set; } = Array.Empty<float>();

        public int[] Triangles { get; set; } = Array.Empty<int>();

        public int WorldVerticesLength => Vertices.Length;

        public override Attachment Copy()
        {
            var copy = CopyColour(new MeshAttachment(Name));
            copy.Vertices = (float[])Vertices.Clone();
            copy.UVs = (float[])UVs.Clone();
            copy.Triangles = (int[])Triangles.Clone();
            return copy;
        }

        /// <summary>
        /// Reads only unweighted x and y pairs placed on the slot's bone; Spine's own version also
        /// handles vertices weighted over several bones and applies the slot's deform offsets.
        /// </summary>
        public void ComputeWorldVertices(Slot slot, int start, int count, float[] worldVertices, int offset, int stride = 2)
        {
            for (int v = start, w = offset; v < start + count; v += 2, w += stride)
            {
                slot.Bone.LocalToWorld(Vertices[v], Vertices[v + 1], out worldVertices[w], out worldVertices[w + 1]);
            }
        }
    }
}
