/*
 * Deflate strategies: default, filtered data, or Huffman coding alone.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
    public enum DeflateStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}
