/*
 * Site sections; Unknown and Auth are negative, Home is zero, and the rest count up from 1 in
 * declaration order through Start at 14.
 */
namespace Veldetro.Core.Sitemap {
  public enum TuneSiteCategory {
    Unknown = -2,
    Auth = -1,
    Home = 0,
    SheetMusic,
    CreateMusic,
    Exercises,
    Lessons,
    Account,
    Jam,
    Install,
    Admin,
    Help,
    Contact,
    About,
    Tools,
    Synthesizers,
    Start,
  }
}
