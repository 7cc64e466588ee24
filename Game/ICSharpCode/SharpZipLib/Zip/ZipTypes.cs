/*
 * Zip archive types: compression method codes, Safe and Direct update modes, a storage interface
 * giving temporary, final, copied and direct-update streams, sources that return a stream for an
 * entry or for fixed data, and a factory that builds tagged extra data from a byte range. It also
 * holds the stages and strategies of an archive test, a Zip64 setting of off, on or dynamic, and a
 * callback that reports test status with a message.
 */
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
    public enum CompressionMethod
    {
        Stored = 0,
        Deflated = 8,
        Deflate64 = 9,
        BZip2 = 11,
        WinZipAES = 99,
    }

    public enum FileUpdateMode
    {
        Safe = 0,
        Direct = 1,
    }

    public interface IArchiveStorage
    {
        FileUpdateMode UpdateMode { get; }

        Stream GetTemporaryOutput();
        Stream ConvertTemporaryToFinal();
        Stream MakeTemporaryCopy(Stream stream);
        Stream OpenForDirectUpdate(Stream stream);
        void Dispose();
    }

    public interface IDynamicDataSource
    {
        Stream GetSource(ZipEntry entry, string name);
    }

    public interface IStaticDataSource
    {
        Stream GetSource();
    }

    internal interface ITaggedDataFactory
    {
        ITaggedData Create(short tag, byte[] data, int offset, int count);
    }

    public enum TestOperation
    {
        Initialising = 0,
        EntryHeader = 1,
        EntryData = 2,
        EntryComplete = 3,
        MiscellaneousTests = 4,
        Complete = 5,
    }

    public enum TestStrategy
    {
        FindFirstError = 0,
        FindAllErrors = 1,
    }

    public enum UseZip64
    {
        Off = 0,
        On = 1,
        Dynamic = 2,
    }

    public delegate void ZipTestResultHandler(TestStatus status, string message);
}
