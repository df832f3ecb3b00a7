/*
 * Checks a config against the catalog and collects every problem as a message instead of stopping
 * at the first one. It walks the config's parts first and records the slots they fill. It then
 * checks the catalog's required slots against that record, and finally the colours, the default
 * animation and the framing.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// A config checked against the catalog. Names every problem it finds, so one pass shows them
    /// all; an empty list means the config can be saved.
    /// </summary>
    public static class MascotValidator
    {
        public const int SchemaVersion = 1;

        public static List<string> Validate(MascotConfig config, MascotCatalog catalog)
        {
            var problems = new List<string>();
            if (config.SchemaVersion != SchemaVersion)
                problems.Add("unsupported schema version " + config.SchemaVersion);

            // Holds each slot seen among the parts, including slots given no skin. This lets the
            // duplicate check and the required-slot pass below share it.
            var filled = new HashSet<string>();
            foreach (var part in config.Parts)
            {
                // A part naming an unknown slot is skipped before it is recorded in filled, so it
                // is reported only once.
                var slot = catalog.Slots.Find(s => s.Id == part.Slot);
                if (slot == null)
                {
                    problems.Add("unknown slot " + part.Slot);
                    continue;
                }
                if (!filled.Add(part.Slot))
                {
                    problems.Add("slot " + part.Slot + " filled twice");
                    continue;
                }
                // An empty skin or "None" leaves the slot empty. The slot is still recorded in
                // filled, so a required slot left this way is reported here and not again in the
                // pass over catalog slots.
                if (string.IsNullOrEmpty(part.Skin) || part.Skin == "None")
                {
                    if (slot.Required) problems.Add("slot " + part.Slot + " needs a skin");
                    continue;
                }
                var skin = catalog.Skin(part.Skin);
                if (skin == null)
                    problems.Add("unknown skin " + part.Skin);
                else if (skin.Slot != part.Slot)
                    problems.Add("skin " + part.Skin + " belongs in slot " + skin.Slot + ", not " + part.Slot);
            }
            // Catches required slots that no part names at all.
            foreach (var slot in catalog.Slots)
            {
                if (slot.Required && !filled.Contains(slot.Id))
                    problems.Add("slot " + slot.Id + " needs a skin");
            }

            if (!IsColour(config.Primary)) problems.Add("primary colour is not #rrggbb: " + config.Primary);
            if (!IsColour(config.Secondary)) problems.Add("secondary colour is not #rrggbb: " + config.Secondary);

            if (catalog.Animation(config.DefaultAnimation) == null)
                problems.Add("unknown default animation " + config.DefaultAnimation);

            // A frame that is both repeated and without area gets both messages.
            var framed = new HashSet<MascotPresentation>();
            foreach (var frame in config.Framing)
            {
                if (!framed.Add(frame.Presentation))
                    problems.Add("presentation " + frame.Presentation + " framed twice");
                if (frame.W <= 0 || frame.H <= 0)
                    problems.Add("presentation " + frame.Presentation + " has an empty frame");
            }
            return problems;
        }

        /// <summary>
        /// Accepts "#" followed by exactly six hex digits in either case, such as "#1a2B3c".
        /// AllowHexSpecifier allows no sign or spaces, and six digits always fit in an int.
        /// </summary>
        private static bool IsColour(string hex) =>
            hex != null && hex.Length == 7 && hex[0] == '#' &&
            int.TryParse(hex.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out _);
    }
}
