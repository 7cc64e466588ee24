/*
 * Parses a dotted version string into major and minor numbers, compares two versions major first,
 * and prints them back as "major.minor".
 */
using System;

/// <summary>
/// 版本号：主版本.次版本。"3.0.0.39879039608"这样更长的版本串只取前两段，缺的段为0
/// </summary>
public struct VersionPair
{
    public int VerMain;
    public int VerMinor;

    public static VersionPair ConvertFromString(string version)
    {
        VersionPair pair = new VersionPair();
        if (string.IsNullOrEmpty(version))
        {
            return pair;
        }
        string[] parts = version.Split('.');
        // TryParse writes 0 when it fails, so a non-numeric part such as "a.1" gives major 0
        // instead of throwing.
        int.TryParse(parts[0], out pair.VerMain);
        if (parts.Length > 1)
        {
            int.TryParse(parts[1], out pair.VerMinor);
        }
        return pair;
    }

    public bool IsNewerThan(VersionPair other)
    {
        // The major number decides first: 3.0 is newer than 2.9. The minor number only breaks
        // ties, and equal versions give false.
        if (VerMain != other.VerMain)
        {
            return VerMain > other.VerMain;
        }
        return VerMinor > other.VerMinor;
    }

    public override string ToString()
    {
        return VerMain + "." + VerMinor;
    }
}
