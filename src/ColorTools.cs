/*
 * Shared colour values, plus a helper that builds an opaque colour with random red, green and blue
 * channels.
 */
using UnityEngine;

public static class ColorTools
{
    public static Color32 blue = new Color32(58, 157, 197, 255);
    public static Color32 orange = new Color32(229, 117, 32, 255);
    public static Color32 darkOrange = new Color32(17, 55, 00, 255);
    public static Color32 pink = new Color32(234, 46, 76, 255);
    public static Color32 green = new Color32(24, 204, 00, 255);

    public static Color32 GetRandomColor()
    {
        // The int overload of Random.Range excludes the upper bound, so each channel falls between
        // 0 and 254, and alpha is always 255.
        Color32 color = new Color32((byte)(Random.Range(0, 255)), (byte)(Random.Range(0, 255)), (byte)(Random.Range(0, 255)), 255);

        return color;
    }
}
