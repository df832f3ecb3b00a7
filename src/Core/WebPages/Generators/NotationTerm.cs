/*
 * Holds one notation term's text fields and two initially empty string lists, and prints itself as
 * a self-closing tag named by its slug.
 */
using System.Collections.Generic;

namespace Veldetro.Core.WebPages.Generators;

public class NotationTerm
{
    public string Slug { get; set; }
    public string Title { get; set; }
    public string Query { get; set; }
    public string Answer { get; set; }
    public string Detail { get; set; }
    public string Spot { get; set; }
    public string FindIt { get; set; }
    public string DiagramNotes { get; set; }
    public string DiagramKey { get; set; }
    public List<string> Related { get; set; } = new List<string>();
    public List<string> Secondaries { get; set; } = new List<string>();

    public override string ToString()
    {
        // A null Slug interpolates as empty, giving "< />".
        return $"<{Slug} />";
    }
}
