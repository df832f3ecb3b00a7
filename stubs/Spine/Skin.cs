// Stand-in for Spine.Skin: attachments keyed by slot index and name.
using System.Collections.Generic;

namespace Spine
{
    public class Skin
    {
        private readonly Dictionary<(int, string), SkinEntry> _attachments = new Dictionary<(int, string), SkinEntry>();

        public Skin(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ICollection<SkinEntry> Attachments => _attachments.Values;

        public void SetAttachment(int slotIndex, string name, Attachment attachment) =>
            _attachments[(slotIndex, name)] = new SkinEntry(slotIndex, name, attachment);

        public Attachment GetAttachment(int slotIndex, string name) =>
            _attachments.TryGetValue((slotIndex, name), out var entry) ? entry.Attachment : null;

        public void AddSkin(Skin skin)
        {
            foreach (var entry in skin.Attachments)
            {
                SetAttachment(entry.SlotIndex, entry.Name, entry.Attachment);
            }
        }

        public override string ToString() => Name;

        public struct SkinEntry
        {
            public SkinEntry(int slotIndex, string name, Attachment attachment)
            {
                SlotIndex = slotIndex;
                Name = name;
                Attachment = attachment;
            }

            public int SlotIndex { get; }

            public string Name { get; }

            public Attachment Attachment { get; }
        }
    }
}
