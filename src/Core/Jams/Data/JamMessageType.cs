namespace Veldetro.Core.Jams.Data {
  /// <summary>
  /// The values are explicit because they travel in messages; Close is 99, apart from the rest.
  /// </summary>
  public enum JamMessageType {
    Join = 1,
    Update = 2,
    Link = 3,
    Close = 99, // could be intentional
  }
}
