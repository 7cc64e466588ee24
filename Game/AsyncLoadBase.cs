/*
 * Base component for asynchronous loaders, with two static helpers for their results: one turns a
 * raw result into text, and the other parses text into an XmlDocument.
 */
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// 异步加载组件的基类：加载完成时以原始结果(WWW)回调CompleteCallback，失败时ErrorMsg不为null
/// </summary>
public class AsyncLoadBase : MonoBehaviour
{
    public delegate void OnLoadComplete(object resRawObj);
    public OnLoadComplete CompleteCallback;

    public string ErrorMsg { get; protected set; }

    /// <summary>
    /// 取加载结果的文本；失败或不是已知的结果类型时为空串
    /// </summary>
    public static string StringFromWwwOrHttp(object resRawObj)
    {
        WWW www = resRawObj as WWW;
        if (www != null)
        {
            // A WWW with any error text yields an empty string rather than partial text.
            return string.IsNullOrEmpty(www.error) ? www.text : string.Empty;
        }
        byte[] bytes = resRawObj as byte[];
        if (bytes != null)
        {
            // Byte arrays are decoded as UTF-8.
            return Encoding.UTF8.GetString(bytes);
        }
        // Strings pass through unchanged; null and any other type give an empty string.
        return resRawObj as string ?? string.Empty;
    }

    /// <summary>
    /// 解析XML文本，空文本或格式错误时返回null
    /// </summary>
    public static XmlDocument OpenXmlDoc(string content, bool ignoreComments)
    {
        if (string.IsNullOrEmpty(content))
        {
            return null;
        }
        try
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // Lets the caller choose whether comment nodes are kept in the loaded document.
            settings.IgnoreComments = ignoreComments;
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(new StringReader(content), settings))
            {
                doc.Load(reader);
            }
            return doc;
        }
        catch (XmlException e)
        {
            Debug.LogError("OpenXmlDoc," + e.Message);
            return null;
        }
    }
}
