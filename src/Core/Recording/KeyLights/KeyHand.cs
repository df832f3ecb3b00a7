/*
 * Hand for key lights; Left is 1 and Right is 2, the reverse of FallingHand's numbering.
 */
namespace Veldetro.Core.Recording.KeyLights {
  public enum KeyHand : byte {
    Unknown = 0,
    Left = 1,
    Right = 2
  }
}
