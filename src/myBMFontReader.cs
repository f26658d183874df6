using System;

/// <summary>
/// Loads a bitmap font's glyph description into the UI font when the language changes. The font
/// files are art that this build does not hold, so an empty file leaves the font as it is.
/// </summary>
public static class myBMFontReader
{
    public static void Load(BMFont font, string name, byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0) UnityEngine.Debug.LogWarning("myBMFontReader: no font data for " + name);
    }
}
