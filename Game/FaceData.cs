/*
 * Pairs a sprite name with the text codes passed to the constructor, kept in the order given.
 */
using System.Collections.Generic;

class FaceData
{
    public List<string> dynamicTextCodes = new List<string>();
    public string spriteName;

    public FaceData(string spriteName, params string[] args)
    {
        this.spriteName = spriteName;
        for (int i = 0; i < args.Length; i++)
        {
            dynamicTextCodes.Add(args[i]);
        }
    }
}
