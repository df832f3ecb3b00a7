// Stand-in for Spine's setup-pose data: bones, slots, skins and animations of a skeleton.
namespace Spine
{
    public class SkeletonData
    {
        public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();

        public ExposedList<SlotData> Slots { get; } = new ExposedList<SlotData>();

        public ExposedList<Skin> Skins { get; } = new ExposedList<Skin>();

        public Skin DefaultSkin { get; set; }

        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();

        /// <summary>
        /// A null name is compared like any other here, where Spine throws ArgumentNullException;
        /// FindAnimation does likewise.
        /// </summary>
        public Skin FindSkin(string skinName)
        {
            foreach (var skin in Skins)
            {
                if (skin.Name == skinName)
                {
                    return skin;
                }
            }
            return null;
        }

        public Animation FindAnimation(string animationName)
        {
            foreach (var animation in Animations)
            {
                if (animation.Name == animationName)
                {
                    return animation;
                }
            }
            return null;
        }
    }

    public class BoneData
    {
        public BoneData(int index, string name, BoneData parent)
        {
            Index = index;
            Name = name;
            Parent = parent;
        }

        public int Index { get; }

        public string Name { get; }

        public BoneData Parent { get; }

        public float X { get; set; }

        public float Y { get; set; }

        public float Rotation { get; set; }

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;
    }

    public class SlotData
    {
        public SlotData(int index, string name, BoneData boneData)
        {
            Index = index;
            Name = name;
            BoneData = boneData;
        }

        public int Index { get; }

        public string Name { get; }

        public BoneData BoneData { get; }

        public float R { get; set; } = 1;

        public float G { get; set; } = 1;

        public float B { get; set; } = 1;

        public float A { get; set; } = 1;

        public string AttachmentName { get; set; }
    }
}
