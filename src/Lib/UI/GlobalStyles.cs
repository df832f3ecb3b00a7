namespace Lib.UI;

public static class GlobalStyles
{
    /// <summary>
    /// Always false, so every size below uses the desktop value.
    /// </summary>
    public static bool IsMobile => false;

    // Small gap for tight layouts
    public static int GapSm => IsMobile ? 4 : 6;

    // Default gap
    public static int GapMd => IsMobile ? 6 : 10;

    // Card size
    public static int CardSize => IsMobile ? 108 : 292;
    /// <summary>
    /// Adds 4 for the border, 2 on each side: 292 becomes 296.
    /// </summary>
    public static int CardSizeBordered => CardSize + 4;

    // Medium button diameter
    public static int BtnDiaMd => IsMobile ? 28 : 48;

    // Card height = bordered card + button below it
    public static int CardHeightButton => CardSizeBordered + BtnDiaMd;
}
