/*
 * Packs the top-level files of a folder into a zip file, and unpacks zip data to disk, either
 * every entry or one named entry, through Unity coroutines. Extraction runs on a lazily created
 * singleton component. The public UnZipFile and UnSpecialZipFile overloads turn a byte array,
 * stream or file path into streams and start a coroutine. That coroutine reads entries with
 * SharpZipLib's ZipInputStream, writes them in 2048-byte chunks and yields a frame whenever
 * progress advances enough. Callers poll upzipProgress, isUnZipping and isSuccess meanwhile, and
 * Exit then destroys the host object and clears the singleton.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

using HayUtil;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class ZipArchiver : MonoBehaviour
{
    private static ZipArchiver mZipArchiver = null;
    /// <summary>
    /// The first access, and any access after Exit has cleared the field, creates a new GameObject
    /// carrying a fresh ZipArchiver, so state read from an old instance is not carried over.
    /// </summary>
    public static ZipArchiver instance
    {
        get
        {
            if (mZipArchiver == null)
            {
                GameObject go = new GameObject("ZipArchiver");
                mZipArchiver = go.AddComponent<ZipArchiver>();
            }

            return mZipArchiver;
        }
    }

    /// <summary>
    /// Fraction from 0 to 1 for the entry being written; the coroutines keep it at or below 0.9
    /// while reading and set it to 1 when an entry ends.
    /// </summary>
    private float mUnzipProgress = .0f;
    public float upzipProgress 
    {
        get
        {
            return mUnzipProgress;
        }
    }

    private bool mbIsUnZipping = false;
    public bool isUnZipping
    {
        get
        {
            return mbIsUnZipping;
        }
    }


    private bool mbIsSuccess = false;
    public bool isSuccess
    {
        get
        {
            return mbIsSuccess;
        }
    }


    /// <summary>
    /// The fraction is shown as a percentage with one decimal after a fixed prefix, e.g. 0.456
    /// gives "45.6%".
    /// </summary>
    public string unzipDescription
    {
        get
        {
            return "解压文件中..." + (mUnzipProgress * 100.0f).ToString("0.0") + "%";
        }
    }

    /// <summary>
    /// A null filter accepts every file, while an empty array accepts none. Matching uses
    /// string.EndsWith with its default culture-sensitive, case-sensitive comparison, so {".png"}
    /// passes "a.png" but not "a.PNG".
    /// </summary>
    private static bool IsFilterPassed(string[] strFilterExtensions, string fileName)
    {
        if (strFilterExtensions == null)
        {
            return true;
        }

        for (int i = 0; i < strFilterExtensions.Length; i++)
        {
            if (fileName.EndsWith(strFilterExtensions[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Both paths are made absolute, and the base gets a trailing separator so that "/data/outside"
    /// is not accepted as inside "/data/out". For example, "/data/out/../x/" resolves to
    /// "/data/x/", which fails the prefix test.
    /// </summary>
    private static bool IsInsideFolder(string folderPath, string targetPath)
    {
        string basePath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            basePath += Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(targetPath);
        return fullPath.StartsWith(basePath, StringComparison.Ordinal);
    }




    /// <summary>
    /// Errors are reported to the console rather than thrown, so callers get no signal of failure.
    /// A missing source folder returns before the zip file is created.
    /// </summary>
    public static void CreateZipFile(string filesPath, string zipFilePath, string[] strFilterExtensions = null)
    {
        if (!Directory.Exists(filesPath))
        {
            Console.WriteLine("Cannot find directory '{0}'", filesPath);
            return;
        }

        try
        {
            List<string> pathList = new List<string>();
            // Directory.GetFiles without a search option lists only the folder's own files, so
            // subfolders are not included.
            string[] targetPaths = Directory.GetFiles(filesPath);

            for (int i = 0; i < targetPaths.Length; i++)
            {
                if (IsFilterPassed(strFilterExtensions, targetPaths[i]))
                {
                    pathList.Add(targetPaths[i]);
                }
            }
            string[] filenames = pathList.ToArray();


            using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath)))
            {
                // Level 9 is the strongest Deflate compression, trading speed for size.
                s.SetLevel(9);
                byte[] buffer = new byte[4096];

                foreach (string file in filenames)
                {
                    // Entries are named by bare file name, so the archive is flat and carries no
                    // folder structure.
                    ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                    entry.DateTime = System.DateTime.Now;
                    s.PutNextEntry(entry);

                    using (FileStream fs = File.OpenRead(file))
                    {
                        int sourceBytes;
                        do
                        {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            // The final pass reads 0 bytes and writes 0 bytes before the loop
                            // condition ends it.
                            s.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                }
                s.Finish();
                s.Close();
            }

        }
        catch (Exception ex)
        {
            Console.WriteLine("Exception during processing {0}", ex);
        }
    }


    /// <summary>
    /// Extracts only the entry whose name equals _zipEntityFileName exactly and saves it as
    /// dstFolderPath + _targetFile, creating the entry's subfolder under dstFolderPath if it has
    /// one. If no entry matches, the flags are left untouched and Exit still runs.
    /// </summary>
    IEnumerator __UnSpecialZipFile(string dstFolderPath, string _zipEntityFileName, string _targetFile, Stream srcStream, Stream backupStream)
    {
        ZipInputStream s = null;
        try
        {
            // All reading comes from backupStream, which this using disposes; srcStream is only
            // closed in the finally block. The stream overloads pass the same object for both.
            using (var buffer = backupStream)
            {
                s = new ZipInputStream(buffer);
                
                ZipEntry theEntry = null;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    if (theEntry.Name != _zipEntityFileName)
                        continue;
                
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        // dstFolderPath is joined by plain concatenation, so it must already end
                        // with a separator.
                        directoryName = dstFolderPath + directoryName + "/";
                        Directory.CreateDirectory(directoryName);
                    }
                    else
                    {
                        directoryName = dstFolderPath;
                    }

                    if (fileName != string.Empty)
                    {
                        string fullPathFilename = directoryName + _targetFile;
                        using (FileStream streamWriter = File.Create(fullPathFilename))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            // The entry length, plus one, divides the position below. For example,
                            // Position 500 with totalSize 999 gives 500 / 1000 * 0.9 = 0.45.
                            int totalSize = (int)s.Length;
                            mbIsUnZipping = true;
                            mUnzipProgress = 0;
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    mbIsUnZipping = false;
                                    mbIsSuccess = true;
                                    mUnzipProgress = 1;
                                    // Completion is published before the yield, so a poller sees
                                    // isSuccess and progress 1 on the next frame.
                                    yield return null;
                                    break;
                                }
                                float progress = (float)((float)s.Position / (float)(totalSize + 1) * 0.9f);
                                // Yielding only on gains of at least 0.05 caps frame pauses at
                                // about 18 per entry, since 0.9 / 0.05 = 18.
                                if (progress - mUnzipProgress >= 0.05f)
                                {
                                    mUnzipProgress = progress;
                                    yield return null;
                                }
                            }
                        }
                    }
                }
            }
        }
        finally
        {
            // This runs on normal completion and on exceptions alike. Exit below is reached only
            // when the loop finishes without throwing, so after an exception the host object
            // remains.
            if (s != null)
            {
                s.Close();
            }

            if (srcStream != null)
            {
                srcStream.Close();
            }
        }
                
        Exit();
    }


    /// <summary>
    /// Extracts every entry, recreating its folder path under dstFolderPath and writing the file
    /// there. Entries that are only folders create the folder and write nothing.
    /// </summary>
    IEnumerator __UnZipFile(string dstFolderPath, Stream srcStream, Stream backupStream)
    {
        ZipInputStream s = null;
        try
        {
            using (var buffer = backupStream)
            {
                s = new ZipInputStream(buffer);
                ZipEntry theEntry = null;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        directoryName = dstFolderPath + directoryName + "/";
                        // The containment check skips any entry whose folder would resolve outside
                        // dstFolderPath, e.g. one containing "../", logging it instead of writing.
                        if (!IsInsideFolder(dstFolderPath, directoryName))
                        {
                            Debug.LogError("Invalid zip entry path: " + theEntry.Name);
                            continue;
                        }
                        Directory.CreateDirectory(directoryName);
                    }
                    else
                    {
                        directoryName = dstFolderPath;
                    }

                    if (fileName != string.Empty)
                    {
                        string fullPathFilename = directoryName + fileName;
                        using (FileStream streamWriter = File.Create(fullPathFilename))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            int totalSize = (int)s.Length;
                            mbIsUnZipping = true;
                            // Progress restarts for each entry, so it describes the current file
                            // rather than the whole archive. isUnZipping stays true between
                            // entries.
                            mUnzipProgress = 0;
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    mUnzipProgress = 1;
                                    yield return null;
                                    break;
                                }
                                float progress = (float)((float)s.Position / (float)(totalSize + 1) * 0.9f);
                                if (progress - mUnzipProgress >= 0.05f)
                                {
                                    mUnzipProgress = progress;
                                    yield return null;
                                }
                            }
                        }
                    }
                }
                // Success and the idle state are set only after the last entry, unlike the
                // single-entry version, which sets them when its entry ends.
                mbIsUnZipping = false;
                mbIsSuccess = true;
                yield return null;
            }
        }
        finally
        {
            if (s != null)
            {
                s.Close();
            }

            if (srcStream != null)
            {
                srcStream.Close();
            }
        }

        Exit();
    }
    /// <summary>
    /// Destroying the object stops its coroutines and removes the component; nulling the static
    /// makes instance build a new one next time.
    /// </summary>
    void Exit()
    {
        GameObject.Destroy(this.gameObject);
        mZipArchiver = null;
    }




    public void UnZipFile(string dstFolderPath, Byte[] srcBytes)
    {
        if (null == srcBytes)
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        // Two MemoryStreams wrap the same array, so each has its own position; the second one is
        // the one that is read.
        StartCoroutine(__UnZipFile(dstFolderPath, new MemoryStream(srcBytes), new MemoryStream(srcBytes)));
    }

    public void UnZipFile(string dstFolderPath, Stream srcStream)
    {
        if (null == srcStream)
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        // The same stream is passed as both arguments, so it is read, disposed and then closed
        // again in the finally block.
        StartCoroutine(__UnZipFile(dstFolderPath, srcStream, srcStream));
    }

    public void UnZipFile(string dstFolderPath, string zipFilePath)
    {
        if (!File.Exists(zipFilePath))
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        // Only this overload resets progress before the coroutine starts; the coroutine sets it to
        // 0 again when the first file entry opens.
        mUnzipProgress = .0f;

        // Opens the file twice; both handles are released when the coroutine ends, one by the
        // using and one by the finally block.
        StartCoroutine(__UnZipFile(dstFolderPath, File.OpenRead(zipFilePath), File.OpenRead(zipFilePath)));
    }


    public void UnSpecialZipFile(string dstFileFullPath, string _zipEntityFileName, byte[] srcBytes)
    {
        if (null == srcBytes)
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        // The full path is split into folder and file name, and "/" is appended because the
        // coroutine joins paths by concatenation.
        StartCoroutine(__UnSpecialZipFile(Path.GetDirectoryName(dstFileFullPath) + "/", _zipEntityFileName, Path.GetFileName(dstFileFullPath), new MemoryStream(srcBytes), new MemoryStream(srcBytes)));
    }


    public void UnSpecialZipFile(string dstFolderPath, string _zipEntityFileName, string _targetFile, byte[] srcBytes)
    {
        if (null == srcBytes)
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        StartCoroutine(__UnSpecialZipFile(dstFolderPath, _zipEntityFileName, _targetFile, new MemoryStream(srcBytes), new MemoryStream(srcBytes)));
    }

    public void UnSpecialZipFile(string dstFolderPath, string _zipEntityFileName, string _targetFile, Stream srcStream)
    {
        if (null == srcStream)
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        StartCoroutine(__UnSpecialZipFile(dstFolderPath, _zipEntityFileName, _targetFile, srcStream, srcStream));
    }

    public void UnSpecialZipFile(string dstFileFullPath, string _zipEntityFileName, string zipFilePath)
    {
        if (!File.Exists(zipFilePath))
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        // Like the byte overload, this splits dstFileFullPath, but it reads from a second handle
        // on the zip file.
        StartCoroutine(__UnSpecialZipFile(Path.GetDirectoryName(dstFileFullPath) + "/", _zipEntityFileName, Path.GetFileName(dstFileFullPath), File.OpenRead(zipFilePath), File.OpenRead(zipFilePath)));
    }

    public void UnSpecialZipFile(string dstFolderPath, string _zipEntityFileName, string _targetFile, string zipFilePath)
    {
        if (!File.Exists(zipFilePath))
        {
            Debug.LogError("Invalid source file to unzip");
            return;
        }

        StartCoroutine(__UnSpecialZipFile(dstFolderPath, _zipEntityFileName, _targetFile, File.OpenRead(zipFilePath), File.OpenRead(zipFilePath)));
    }
}
