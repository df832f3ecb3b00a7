// Stand-in for Spine.SkeletonJson: reads a skeleton exported as Spine JSON: bones, slots, skins of region attachments, and animations of bone rotate timelines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Spine
{
    public class SkeletonJson
    {
        /// <summary>
        /// Takes the JSON text itself, where Spine's ReadSkeletonData with a string takes a file
        /// path; slot colours, bone shear, constraints and events in the JSON are skipped without
        /// error.
        /// </summary>
        public SkeletonData ReadSkeletonData(string json)
        {
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            var data = new SkeletonData();
            foreach (var bone in Array(root, "bones"))
            {
                string parent = Text(bone, "parent");
                var boneData = new BoneData(data.Bones.Count, Text(bone, "name"), parent == null ? null : FindBone(data, parent))
                {
                    X = Number(bone, "x", 0),
                    Y = Number(bone, "y", 0),
                    Rotation = Number(bone, "rotation", 0),
                    ScaleX = Number(bone, "scaleX", 1),
                    ScaleY = Number(bone, "scaleY", 1)
                };
                data.Bones.Add(boneData);
            }
            foreach (var slot in Array(root, "slots"))
            {
                data.Slots.Add(new SlotData(data.Slots.Count, Text(slot, "name"), FindBone(data, Text(slot, "bone")))
                {
                    AttachmentName = Text(slot, "attachment")
                });
            }
            foreach (var skinJson in Array(root, "skins"))
            {
                var skin = new Skin(Text(skinJson, "name"));
                if (skinJson.TryGetProperty("attachments", out var slots))
                {
                    foreach (var slot in slots.EnumerateObject())
                    {
                        int slotIndex = FindSlot(data, slot.Name).Index;
                        foreach (var attachment in slot.Value.EnumerateObject())
                        {
                            skin.SetAttachment(slotIndex, attachment.Name, Region(attachment.Name, attachment.Value));
                        }
                    }
                }
                data.Skins.Add(skin);
                if (skin.Name == "default")
                {
                    data.DefaultSkin = skin;
                }
            }
            if (root.TryGetProperty("animations", out var animations))
            {
                foreach (var animation in animations.EnumerateObject())
                {
                    data.Animations.Add(Animation(data, animation.Name, animation.Value));
                }
            }
            return data;
        }

        /// <summary>
        /// Only region attachments are read and any other type throws; Spine also reads meshes,
        /// linked meshes, bounding boxes, paths, points and clipping attachments.
        /// </summary>
        private static RegionAttachment Region(string name, JsonElement json)
        {
            string type = Text(json, "type") ?? "region";
            if (type != "region")
            {
                throw new NotSupportedException("attachment " + name + " is a " + type + "; only region attachments are read");
            }
            return new RegionAttachment(name)
            {
                Path = Text(json, "path") ?? name,
                X = Number(json, "x", 0),
                Y = Number(json, "y", 0),
                Rotation = Number(json, "rotation", 0),
                ScaleX = Number(json, "scaleX", 1),
                ScaleY = Number(json, "scaleY", 1),
                Width = Number(json, "width", 32),
                Height = Number(json, "height", 32)
            };
        }

        /// <summary>
        /// Only bone rotate timelines, keyed by time and value, are read, and any curve on a key is
        /// ignored; any other timeline type throws, while Spine reads them all.
        /// </summary>
        private static Animation Animation(SkeletonData data, string name, JsonElement json)
        {
            var timelines = new ExposedList<Timeline>();
            float duration = 0;
            foreach (var group in json.EnumerateObject())
            {
                if (group.Name != "bones")
                {
                    throw new NotSupportedException("animation " + name + " has " + group.Name + " timelines; only bone rotate timelines are read");
                }
                foreach (var bone in group.Value.EnumerateObject())
                {
                    foreach (var timeline in bone.Value.EnumerateObject())
                    {
                        if (timeline.Name != "rotate")
                        {
                            throw new NotSupportedException("animation " + name + " has a " + timeline.Name + " timeline; only rotate is read");
                        }
                        var keys = timeline.Value.EnumerateArray().ToList();
                        var times = keys.Select(k => Number(k, "time", 0)).ToArray();
                        var angles = keys.Select(k => Number(k, "value", 0)).ToArray();
                        timelines.Add(new RotateTimeline(FindBone(data, bone.Name).Index, times, angles));
                        duration = Math.Max(duration, times.DefaultIfEmpty().Max());
                    }
                }
            }
            return new Animation(name, timelines, duration);
        }

        private static BoneData FindBone(SkeletonData data, string name) =>
            data.Bones.FirstOrDefault(b => b.Name == name) ?? throw new FormatException("no bone " + name);

        private static SlotData FindSlot(SkeletonData data, string name) =>
            data.Slots.FirstOrDefault(s => s.Name == name) ?? throw new FormatException("no slot " + name);

        private static IEnumerable<JsonElement> Array(JsonElement json, string name) =>
            json.TryGetProperty(name, out var array) ? array.EnumerateArray() : Enumerable.Empty<JsonElement>();

        private static string Text(JsonElement json, string name) =>
            json.TryGetProperty(name, out var value) ? value.GetString() : null;

        private static float Number(JsonElement json, string name, float otherwise) =>
            json.TryGetProperty(name, out var value) ? value.GetSingle() : otherwise;
    }
}
