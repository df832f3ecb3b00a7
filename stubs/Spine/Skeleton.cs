// Stand-in for Spine's posed skeleton: bones with world transforms, slots with colours and attachments, and the draw order.
using System;

namespace Spine
{
    public class Skeleton
    {
        public Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (var boneData in data.Bones)
            {
                var parent = boneData.Parent == null ? null : Bones.Items[boneData.Parent.Index];
                Bones.Add(new Bone(boneData, parent));
            }
            foreach (var slotData in data.Slots)
            {
                var slot = new Slot(slotData, Bones.Items[slotData.BoneData.Index]);
                Slots.Add(slot);
                DrawOrder.Add(slot);
            }
            // Makes the default skin the current one; Spine's constructor leaves Skin null, though
            // its GetAttachment still falls back to the default skin.
            Skin = data.DefaultSkin;
            SetToSetupPose();
            UpdateWorldTransform();
        }

        public SkeletonData Data { get; }

        public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();

        public ExposedList<Slot> Slots { get; } = new ExposedList<Slot>();

        public ExposedList<Slot> DrawOrder { get; } = new ExposedList<Slot>();

        public Skin Skin { get; private set; }

        public float R { get; set; } = 1;

        public float G { get; set; } = 1;

        public float B { get; set; } = 1;

        public float A { get; set; } = 1;

        /// <summary>
        /// Only swaps the skin; Spine's SetSkin also puts the new skin's attachments on the slots,
        /// so here slot attachments stay as they were.
        /// </summary>
        public void SetSkin(Skin newSkin) => Skin = newSkin;

        public void SetToSetupPose()
        {
            SetBonesToSetupPose();
            SetSlotsToSetupPose();
        }

        public void SetBonesToSetupPose()
        {
            foreach (var bone in Bones)
            {
                bone.SetToSetupPose();
            }
        }

        public void SetSlotsToSetupPose()
        {
            DrawOrder.Clear();
            foreach (var slot in Slots)
            {
                DrawOrder.Add(slot);
                slot.SetToSetupPose();
                slot.Attachment = slot.Data.AttachmentName == null ? null : GetAttachment(slot.Data.Index, slot.Data.AttachmentName);
            }
        }

        public Attachment GetAttachment(int slotIndex, string attachmentName) =>
            Skin?.GetAttachment(slotIndex, attachmentName) ?? Data.DefaultSkin?.GetAttachment(slotIndex, attachmentName);

        public void UpdateWorldTransform()
        {
            foreach (var bone in Bones)
            {
                bone.UpdateWorldTransform();
            }
        }
    }

    public class Bone
    {
        internal Bone(BoneData data, Bone parent)
        {
            Data = data;
            Parent = parent;
        }

        public BoneData Data { get; }

        public Bone Parent { get; }

        public bool Active { get; set; } = true;

        public float X { get; set; }

        public float Y { get; set; }

        public float Rotation { get; set; }

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public float A { get; private set; } = 1;

        public float B { get; private set; }

        public float C { get; private set; }

        public float D { get; private set; } = 1;

        public float WorldX { get; private set; }

        public float WorldY { get; private set; }

        public void SetToSetupPose()
        {
            X = Data.X;
            Y = Data.Y;
            Rotation = Data.Rotation;
            ScaleX = Data.ScaleX;
            ScaleY = Data.ScaleY;
        }

        /// <summary>
        /// Handles rotation and scale only, inherited from the parent in full; Spine's bones also
        /// have shear, inherit modes, the skeleton's own position and scale, and constraints
        /// applied between bones.
        /// </summary>
        public void UpdateWorldTransform()
        {
            double r = Rotation * Math.PI / 180;
            float la = (float)Math.Cos(r) * ScaleX, lb = -(float)Math.Sin(r) * ScaleY;
            float lc = (float)Math.Sin(r) * ScaleX, ld = (float)Math.Cos(r) * ScaleY;
            if (Parent == null)
            {
                A = la;
                B = lb;
                C = lc;
                D = ld;
                WorldX = X;
                WorldY = Y;
                return;
            }
            A = Parent.A * la + Parent.B * lc;
            B = Parent.A * lb + Parent.B * ld;
            C = Parent.C * la + Parent.D * lc;
            D = Parent.C * lb + Parent.D * ld;
            WorldX = Parent.A * X + Parent.B * Y + Parent.WorldX;
            WorldY = Parent.C * X + Parent.D * Y + Parent.WorldY;
        }

        internal void LocalToWorld(float localX, float localY, out float worldX, out float worldY)
        {
            worldX = localX * A + localY * B + WorldX;
            worldY = localX * C + localY * D + WorldY;
        }
    }

    public class Slot
    {
        internal Slot(SlotData data, Bone bone)
        {
            Data = data;
            Bone = bone;
        }

        public SlotData Data { get; }

        public Bone Bone { get; }

        public float R { get; set; }

        public float G { get; set; }

        public float B { get; set; }

        public float A { get; set; }

        public Attachment Attachment { get; set; }

        public void SetToSetupPose()
        {
            R = Data.R;
            G = Data.G;
            B = Data.B;
            A = Data.A;
        }
    }
}
