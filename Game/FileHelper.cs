using System.Collections.Generic;
using System.IO;

/// <summary>
/// 本地文件的查找
/// </summary>
public static class FileHelper
{
    /// <summary>
    /// Adds every file under dir, subfolders included, keyed by its full path (the value is its
    /// file name). A folder that does not exist adds nothing.
    /// </summary>
    public static void SearchLocalFiles(DirectoryInfo dir, ref Dictionary<string, string> fileDict)
    {
        if (!dir.Exists)
        {
            return;
        }
        foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories))
        {
            fileDict[file.FullName] = file.Name;
        }
    }
}
