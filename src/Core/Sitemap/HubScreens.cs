/*
 * Holds the fixed title and subtitle of three hub screens as shared, read-only ScreenHeading
 * instances.
 */
namespace Veldetro.Core.Sitemap;

/// <summary>A hub screen's title and the line shown under it.</summary>
public sealed class ScreenHeading {
	public ScreenHeading(string title, string subtitle) {
		this.Title = title;
		this.Subtitle = subtitle;
	}

	public string Title { get; }
	public string Subtitle { get; }
}

/// <summary>
/// Each heading is built once when the class initializes and has no setters, so every reader sees
/// the same text.
/// </summary>
public static class HubScreens {
	public static readonly ScreenHeading Lessons = new("Beginner Piano Lessons", "Start here if you're new to the piano.");
	public static readonly ScreenHeading Exercises = new("Piano Exercises", "Improve your Skill and Dexterity");
	public static readonly ScreenHeading NoInstrumentRequired = new("No Instrument Required", "Play these exercises from anywhere");
}
