/*
 * Turns each two-character backslash-n sequence in text into a real newline.
 */
using System;

public class CommonTextTools
{
    public static string ReplaceReturnTag(string text)
    {
        return text.Replace("\\n", "\n");
    }
}
