/*
 * Keeps one shared dictionary from string keys to boxed values so separate parts of the game can
 * hand data to each other. Instance creates the table the first time it is read; SetData writes a
 * key, GetData reads it back typed, and ContainKey and RemoveData check or drop a key.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using HutongGames.PlayMaker;


/*
 *       SoulHunterBufferData
 *       
 *       buffer the data,to share the data between the project controls.
 *       
 */

public class DataBuffer
{
    private static DataBuffer m_pInstance = null;
    private Dictionary<string, object> m_pBufferDict = new Dictionary<string, object>();

    public DataBuffer()
    {

    }

    //实例属性
    public static DataBuffer Instance
    {
        get
        {
            if (DataBuffer.m_pInstance == null)
            {
                DataBuffer.m_pInstance = new DataBuffer();
            }
            return DataBuffer.m_pInstance;
        }
    }




    //data process
    public Dictionary<string, object> _BufferDict
    {
        get { return m_pBufferDict; }
        set { m_pBufferDict = value; }
    }

    public bool ContainKey(string sKey)
    {
        return m_pBufferDict.ContainsKey(sKey);
    }

    public void RemoveData(string sKey)
    {
        if (m_pBufferDict.ContainsKey(sKey))
        {
            m_pBufferDict.Remove(sKey);
        }

    }

    public void SetData<T>(string sKey, T data)
    {
        // Indexer assignment both adds and replaces, so setting a key that already exists
        // overwrites its old value without any error.
        m_pBufferDict[sKey] = data;
    }



    /// <summary>
    /// Returns default(T) both when the key is missing and when the stored value is not a T. For
    /// example, an int stored under "hp" and read as float gives 0, so a caller cannot tell a
    /// missing key from a type mismatch.
    /// </summary>
    public T GetData<T>(string sValue)
    {
        if (m_pBufferDict.ContainsKey(sValue) &&
           (m_pBufferDict[sValue] is T))
        {
            T value = ((T)m_pBufferDict[sValue]);
            return value;

        }
        else
            return default(T);
    }



}
