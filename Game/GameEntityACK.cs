/*
 * Holds copies of outgoing packets that are waiting for a server acknowledgement, keyed by a
 * 16-bit ID read from each packet, so they can be resent or timed out. AddMsg copies the stream,
 * reads the ID and stores a pooled GameACKInfo under it, replacing any earlier entry; AddCallback
 * attaches a handler to a stored entry. Ack runs that handler, releases the entry and recomputes
 * the oldest pending send time, which CheckDateTimeOut measures against a configured limit.
 * ResendList hands back the SDK-message packets and then empties the table, and every entry
 * returns to the GameACKInfo pool when it leaves the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实体的指令反馈字典
/// </summary>
public class GameEntityACK
{
    /// <summary>
    /// 服务器反馈协议委托
    /// </summary>
    public delegate void DeleACKCallback();

    /// <summary>
    /// 等待服务器反馈的协议队列
    /// </summary>
    private Dictionary<ushort, GameACKInfo> m_ACKList = new Dictionary<ushort, GameACKInfo>();

    /// <summary>
    /// 队列中发送时间最久的时间
    /// </summary>
    private DateTime m_MinSendTime = DateTime.MaxValue;

    /// <summary>
    /// 添加一项
    /// </summary>
    /// <param name="OS"></param>
    /// <param name="pkgType"></param>
    public void AddMsg(ViOStream OS, NetMessageType pkgType)
    {
        // Type None means no acknowledgement is tracked, and the stream is not even copied.
        if (pkgType == NetMessageType.None)
        {
            return;
        }

        // Only the first OS.Length bytes belong to this packet; they go into a buffer owned by the
        // entry, which ResendList later hands out.
        byte[] cache = new byte[OS.Length];
        // The ID is then read little-endian from bytes 15 and 16, e.g. 0x34 followed by 0x12 gives
        // 0x1234, so the packet must be at least 17 bytes long or the indexing throws.
        Buffer.BlockCopy(OS.Cache, 0, cache, 0, OS.Length);

        //协议编号,第16个字节开始
        ushort funcID = (ushort)(cache[15] | (cache[16] << 8));

        //添加时如果存在, 就直接自动清掉
        Remove(funcID);

        // Only an entry added to an empty table resets the oldest send time; later entries are
        // newer, so the stored minimum stays.
        if(m_ACKList.Count == 0)
        {
            //队列中的第一个的发送时间依次计算
            m_MinSendTime = DateTime.Now;
        }
        //设置
        GameACKInfo ackInfo = GameACKInfo.GetObj();
        // Init resets every field of the pooled object and stamps sendTime with the current time,
        // so it must run before pkgType and msg are set.
        ackInfo.Init(funcID);
        ackInfo.pkgType = pkgType;
        ackInfo.msg = cache;
        m_ACKList[funcID] = ackInfo;
    }

    /// <summary>
    /// 清理接收到服务器信息的协议包
    /// </summary>
    /// <param name="funcID"></param>
    private void Remove(ushort funcID)
    {
        // Unknown IDs are ignored, which lets AddMsg call this unconditionally.
        if (!m_ACKList.ContainsKey(funcID))
        {
            return;
        }
        
        var value = m_ACKList[funcID];
        m_ACKList.Remove(funcID);
        // The entry goes back to the pool only after it has left the table, so no lookup can reach
        // an object the pool may hand out again.
        GameACKInfo.Remove(value);
    }

    /// <summary>
    /// 为功能规范的协议添加回调函数
    /// </summary>
    /// <param name="funcID"></param>
    /// <param name="callback"></param>
    public void AddCallback(ushort funcID, DeleACKCallback callback)
    {
        GameACKInfo info = null;
        // A callback can only be attached after AddMsg has stored the ID; otherwise it is dropped
        // silently, and a later AddMsg for the same ID starts with no callback.
        if (m_ACKList.TryGetValue(funcID, out info))
        {
            info.callback = callback;
        }
    }

    /// <summary>
    /// 重发所有的协议包
    /// </summary>
    /// <param name="caches"></param>
    public void ResendList(out Dictionary<int, byte[]> caches)
    {
        caches = new Dictionary<int, byte[]>();
        foreach (var info in m_ACKList.Values)
        {
            // Only SDKMessage entries are returned, keyed by their ID as an int; the final Clear
            // drops every entry, so entries of other types are not kept.
            if(info.pkgType == NetMessageType.SDKMessage)
            {
                caches[(int)info._funcID] = info.msg;
            }
        }
        Clear();
    }

    /// <summary>
    /// 收到服务器的ACK信息
    /// </summary>
    /// <param name="funcID"></param>
    public void Ack(ushort funcID)
    {
        GameACKInfo info = null;
        if (m_ACKList.TryGetValue(funcID, out info))
        {
            //设置过服务器返回的回调函数，就执行
            if (info.callback != null)
            {
                // The callback runs before Remove, while the entry is still stored, so Has still
                // reports this ID inside the callback.
                info.callback();
            }
            Remove(funcID);
        }

        //重新计算发送时间最久的信息
        m_MinSendTime = DateTime.MaxValue;
        // The oldest time is rebuilt from all remaining entries even when the ID was unknown; with
        // an empty table it stays at MaxValue.
        foreach (var value in m_ACKList.Values)
        {
            if (m_MinSendTime > value.sendTime)
            {
                m_MinSendTime = value.sendTime;
            }
        }
    }

    /// <summary>
    /// 检查最久时间包所过的时间
    /// </summary>
    /// <returns></returns>
    public bool CheckDateTimeOut()
    {
        // Elapsed milliseconds are compared with ConstValue.ACKTimeOutSeconds.Value as is; with an
        // empty table m_MinSendTime is MaxValue, the difference is negative and the result is
        // false.
        bool isTimeOut = (DateTime.Now - m_MinSendTime).TotalMilliseconds > ConstValue.ACKTimeOutSeconds.Value;
        return isTimeOut;
    }

    /// <summary>
    /// 是否存在
    /// </summary>
    /// <param name="funcID"></param>
    /// <returns></returns>
    public bool Has(ushort funcID)
    {
        return m_ACKList.ContainsKey(funcID);
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        Debug.Log("T5.GameEntityACK.Clear()清理前：" + m_ACKList.Count);
        // Resetting the oldest time keeps CheckDateTimeOut false until the next AddMsg.
        m_MinSendTime = DateTime.MaxValue;
        foreach (var value in m_ACKList.Values)
        {
            GameACKInfo.Remove(value);
        }
        m_ACKList.Clear();
    }

    /// <summary>
    /// 协议反馈信息
    /// </summary>
    public class GameACKInfo
    {
        /// <summary>
        /// PKGID
        /// </summary>
        public uint _funcID;

        /// <summary>
        /// 协议包发送的字节数组信息(重发用)
        /// </summary>
        public byte[] msg;

        /// <summary>
        /// 消息上次发送时间
        /// </summary>
        public DateTime sendTime;

        /// <summary>
        /// 消息传输方式(可靠还是不可靠)
        /// </summary>
        public NetMessageType pkgType;

        /// <summary>
        /// 协议反馈函数
        /// </summary>
        public DeleACKCallback callback;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GameACKInfo()
        {
            
        }

        /// <summary>
        /// 更新变化信息
        /// </summary>
        /// <param name="funcID"></param>
        public void Init(ushort funcID)
        {
            _funcID = funcID;
            msg = null;
            sendTime = DateTime.Now;
            pkgType = NetMessageType.None;
            callback = null;
        }

        /// <summary>
        /// 获取对象缓存池中的对象
        /// </summary>
        /// <returns></returns>
        public static GameACKInfo GetObj()
        {
            return CSharpBasicObjectPool<GameACKInfo>.GetObject();
        }

        /// <summary>
        /// 对象进入回收池
        /// </summary>
        /// <param name="info"></param>
        public static void Remove(GameACKInfo info)
        {
            // Callers must stop using an entry once it is passed here, since the pool can hand it
            // out again.
            CSharpBasicObjectPool<GameACKInfo>.Discard(info);
        }

    }

}
