/*
 * Seed-data shape for a diagram, with key, notes and styles held as strings and the style list
 * starting empty.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Songs.Diagrams.Seeds
{
    public class DiagramMeta
    {
        public string Title { get; set; }
        public string Caption { get; set; }
        public string Key { get; set; }
        public string Notes { get; set; }
        public List<string> Styles { get; set; } = new List<string>();
    }
}
