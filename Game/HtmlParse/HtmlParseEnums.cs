/*
 * Enumerations for an HTML parser: how an attribute value is quoted, element flags, node kinds and
 * parse error codes.
 */
namespace HtmlParse
{
    public enum AttributeValueQuote
    {
        SingleQuote = 0,
        DoubleQuote = 1,
    }

    /// <summary>
    /// Each value is a distinct bit, so flags combine with |; for example CData | Closed is 5.
    /// </summary>
    [System.Flags]
    public enum HtmlElementFlag
    {
        CData = 1,
        Empty = 2,
        Closed = 4,
        CanOverlap = 8,
    }

    public enum HtmlNodeType
    {
        Document = 0,
        Element = 1,
        Comment = 2,
        Text = 3,
    }

    public enum HtmlParseErrorCode
    {
        TagNotClosed = 0,
        TagNotOpened = 1,
        CharsetMismatch = 2,
        EndTagNotRequired = 3,
        EndTagInvalidHere = 4,
    }
}
