// Stand-in for UnityEngine.KeyCode: keyboard keys.
namespace UnityEngine
{
    /// <summary>
    /// Unity's KeyCode has many more keys.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }
}
