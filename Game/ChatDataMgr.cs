/*
 * Keeps the client's chat history. Incoming ChatProperty batches are checked against the local
 * player's blacklist, wrapped in ChatInfo objects and inserted newest-first into one capped list
 * per channel and into a capped main-screen feed. ReceiveMsg drives this: it collects each touched
 * channel in mRefreshCache and then calls every registered chat callback once per touched channel,
 * while evicting an old entry fires the delete callbacks with its chatId. Reward and draw results
 * are formatted into NGUI-style color-tagged text and fed back through ReceiveSystemMsg as server
 * channel 0, which ChatInfo maps to eSystem. The class also tracks per-channel send cooldowns with
 * CoolingTimeComp objects, caches the sender names of private messages, and maps channels to
 * server codes, colors and display names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatDataMgr
    {
        public delegate void ChatCallBack(EChatChannel channel);
        public delegate void DelCallBack(ulong id);
        /// <summary>
        /// Cap on each per-channel list in ChatInfoDic. The main-screen feed trims only when it
        /// exceeds this value, so it can reach MaxRecordLines + 1 entries (51 at the default).
        /// </summary>
        public int MaxRecordLines = 50;

        /// <summary>
        /// Last chat id handed out by GetChatId; ids start at 1.
        /// </summary>
        private ulong mChatId;
        bool KuaFuRedShow;
        public bool mKuaFuRedShow
        {
            get { return KuaFuRedShow; }
            set { KuaFuRedShow = value; }
        }

        private EChatChannel mOpenChannel = EChatChannel.eAll;

        /// <summary>
        /// One newest-first list per channel value 0..6, created in the constructor. Every lookup
        /// here indexes it directly, so a missing key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<EChatChannel, List<ChatInfo>> ChatInfoDic;
        private List<ChatInfo> mMainUIChatInfos;

        /// <summary>
        /// Notified after each ReceiveMsg batch, once per channel that received a message.
        /// </summary>
        private List<ChatCallBack> mChatCallBack;
        /// <summary>
        /// Notified with the chatId of each entry evicted from a full channel list.
        /// </summary>
        private List<DelCallBack> mDelChatCallBack;

        /// <summary>
        /// Channels touched during the current ReceiveMsg call; cleared at its start and read by
        /// the callback loop at its end.
        /// </summary>
        private List<EChatChannel> mRefreshCache;

        /// <summary>
        /// PlayerPrefs keys. PushMainUIMsg keeps a channel's messages out of the main-screen feed
        /// when the key's int value is 1, and team messages share the world key.
        /// </summary>
        public static string WorldNamePre = "WorldNamePre";
        public static string SceneNamePre = "SceneNamePre";
        public static string ArmyNamePre = "ArmyNamePre";
        public static string FactionNamePre = "FactionNamePre";
        public static string PrivateNamePre = "PrivateNamePre";
        public static string SystemNamePre = "SystemNamePre";


        /// <summary>
        /// Codes placed before each amount in reward messages, chosen by the reward's type value in
        /// ReceiveRewardMsg.
        /// </summary>
        public static string Face_Gold = "/z9";//金币
        public static string Face_Exp = "/z8";//经验
        public static string Face_Diamond = "/z7";//钻石
        public static string Face_Tili = "/z6";//体力
        public static string Face_DaQian = "/z5";//大钱
        public static string Face_LingLuBi = "/z4";//灵露币
        public static string Face_JiuTianTiBi = "/z3";//九天剃币
        public static string Face_TelvarelLi = "/z2";//精力

        /// <summary>
        /// Maps a sender id to a name for private messages; the first name cached for an id is
        /// kept.
        /// </summary>
        private Dictionary<long, string> privateChatIDNameMap;

        /// <summary>
        /// Set by PushMsg when a non-system message arrives while the main chat window is closed.
        /// </summary>
        public bool HaveNewMsg;

        public ChatDataMgr()
        {
            privateChatIDNameMap = new Dictionary<long, string>();
            // One remaining-cooldown slot per channel index 0..6, read and written through
            // (int)channel.
            mIsChannelInCooling = new List<int> {0,0,0,0,0,0,0};
            coolingTimeComps = new Dictionary<EChatChannel,CoolingTimeComp>();

            ChatInfoDic = new Dictionary<EChatChannel, List<ChatInfo>>();
            NeedDeleteChatInfoDic = new Dictionary<EChatChannel, List<ChatInfo>>();
            mMainUIChatInfos = new List<ChatInfo>();
            mChatCallBack = new List<ChatCallBack>();
            mDelChatCallBack = new List<DelCallBack>();
            mRefreshCache = new List<EChatChannel>();
            // ClearData removes all channel keys, so the per-channel lists must be added after
            // this call, not before it.
            ClearData();
            // Creates empty lists for channel values 0 through 6; a channel outside that range has
            // no list.
            for (int i = 0; i < 7; i++)
            {
                ChatInfoDic.Add((EChatChannel)i, new List<ChatInfo>());
            }
        }

        public void CachePrivateName(ChatProperty property)
        {
            // Server channel code 3 is private chat (see ChatInfo.GetChannel); messages on other
            // channels are not cached.
            if (property.Channel == 3)
            {
                CachePrivateName(Convert.ToInt64(property.Sender.PlayerID), property.Sender.Name);
            }
        }

        public void CachePrivateName(Int64 id, String name)
        {
            // Duplicate ids are ignored, so a later message carrying a changed name does not
            // update the cache.
            if (!privateChatIDNameMap.ContainsKey(id))
            {
                privateChatIDNameMap.Add(id, name);
            }
        }

        public String GetTargetNameById(Int64 id)
        {
            if (privateChatIDNameMap.ContainsKey(id))
            {
                return privateChatIDNameMap[id];
            }
            // Unknown ids return an empty string rather than throwing.
            return String.Empty;
        }

        public void ReceiveMsg(List<ChatProperty> chatProperty)
        {
            // Reset per batch so the callbacks see only channels touched by this call. A null or
            // empty batch clears it and notifies no one.
            mRefreshCache.Clear();
            if (chatProperty != null && chatProperty.Count > 0)
            {
                // Names are cached for the whole batch before any message is pushed.
                foreach (var property in chatProperty)
                {
                    CachePrivateName(property);
                }
                foreach (var property in chatProperty)
                {
                    PushMsg(property);
                }
                // Each callback receives every touched channel before the next callback runs. A
                // channel is reported once, however many messages it got.
                foreach (var callBack in mChatCallBack)
                {
                    foreach (var channel in mRefreshCache)
                    {
                        callBack(channel);
                    }
                }
            }
        }

        public void ReceiveSystemMsg(string msg)
        {
            // Wraps plain text as a server channel 0 message and sends it through ReceiveMsg as a
            // one-message batch.
            var list = new List<ChatProperty>();
            ChatProperty prop = new ChatProperty();
            prop.Channel = 0;
            prop.Content = msg;
            list.Add(prop);
            ReceiveMsg(list);
        }
        /// <summary>
        /// Builds up to four batched lines, each starting with the same color-tagged header: items
        /// (type 101), type 4 amounts, currencies (types 1, 2, 9, 13, 16) and type 3 amounts. They
        /// are sent in that order, and only when something was appended. Each type 106 reward is
        /// sent at once as its own line, so those lines come before the batched ones. Example: type
        /// 1 × 100 then type 2 × 5 gives header + Face_Gold + [ff9f0c]100[-] + '，' + Face_Diamond +
        /// [ff9f0c]5[-]. A null list throws at the foreach.
        /// </summary>
        public void ReceiveRewardMsg(List<ConsumeItems> consumeItems)
        {
            string begin = "[DFBE86]" + UICommon.GetTextName(9999001) + "[-] ";
            string resetItems = begin;
            string resetMoneys = begin;
            string resetMagic = begin;
            string resetLife = begin;
            foreach (var reward in consumeItems)
            {
                if (reward.ItemType == 2)
                {
                    // Comparing with the bare header detects the first entry, so the full-width
                    // comma goes only between entries.
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_Diamond + "[ff9f0c]" + reward.ItemCount + "[-]";
                }
                else if (reward.ItemType == 1)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_Gold + "[ff9f0c]" + reward.ItemCount + "[-]";
                }
                else if (reward.ItemType == 9)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_DaQian + "[ff9f0c]" + reward.ItemCount + "[-]";
                }
                else if (reward.ItemType == 3)
                {
                    // Type 3 and type 4 amounts are appended without separators, so several
                    // entries of those types run together.
                    resetLife += Face_Tili + "[ff9f0c]" + reward.ItemCount + "[-]";
                }
                else if (reward.ItemType == 4)
                {
                    resetMagic += Face_Exp + "[ff9f0c]" + reward.ItemCount + "[-]";
                }
                else if (reward.ItemType == 16)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_LingLuBi + "[ff9f0c]" + reward.ItemCount + "[-]";
                }
                else if (reward.ItemType == 13)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_JiuTianTiBi + "[ff9f0c]" + reward.ItemCount + "[-]";
                }

                // This is a separate if, not part of the chain above, so types 106 and 101 are
                // checked for every reward. Types listed nowhere are dropped.
                if (reward.ItemType == 106)
                {
                    var data = ViSealedXMLHashDB<EquipData, EquipDataCollect>.Data((int)reward.ItemID);
                    // Equipment name colored by its rank through UICommon.
                    string tmp = begin + UICommon.GetNameColorByRank(data.Rank, SystemType.equip) + UICommon.GetTextName(data.NameID);
                    ReceiveSystemMsg(tmp);
                }
                else if (reward.ItemType == 101)
                {
                    if (!resetItems.Equals(begin))
                        resetItems += "，";
                    var itemStruct = ViSealedDB<ItemStruct>.Data((int)reward.ItemID);
                    var name = ViSealedDB<UITextStruct>.Data(itemStruct.NameLocalID).Name;
                    var color = UICommon.GetNameColorByRank(itemStruct.m_Rank, SystemType.item);
                    // The count suffix appears only above 1: count 3 gives 'x3', and count 1 gives
                    // no suffix.
                    resetItems += (color + name + (reward.ItemCount > 1 ? "x" + reward.ItemCount : string.Empty) + "[-]");
                }
            }
            if (!resetItems.Equals(begin))
            {
                ReceiveSystemMsg(resetItems);
            }
            if (!resetMagic.Equals(begin))
            {
                ReceiveSystemMsg(resetMagic);
            }
            if (!resetMoneys.Equals(begin))
            {
                ReceiveSystemMsg(resetMoneys);
            }
            if (!resetLife.Equals(begin))
            {
                ReceiveSystemMsg(resetLife);
            }
        }

        /// <summary>
        /// Same layout as the ConsumeItems overload, but with a different amount color tag, an
        /// extra currency type 10 shown with Face_TelvarelLi, and ids used without a cast.
        /// </summary>
        public void ReceiveRewardMsg(Item[] consumeItems)
        {
            string begin = "[DFBE86]" + UICommon.GetTextName(9999001) + "[-] ";
            string resetItems = begin;
            string resetMoneys = begin;
            string resetMagic = begin;
            string resetLife = begin;
            foreach (var reward in consumeItems)
            {
                if (reward.Type == 2)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += (Face_Diamond + "[87F34B]" + reward.Num + "[-]");
                }
                else if (reward.Type == 1)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += (Face_Gold + "[87F34B]" + reward.Num + "[-]");
                }
                else if (reward.Type == 10)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += (Face_TelvarelLi + "[87F34B]" + reward.Num + "[-]");
                }
                else if (reward.Type == 9)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += (Face_DaQian + "[87F34B]" + reward.Num + "[-]");
                }
                else if (reward.Type == 3)
                {
                    resetLife += Face_Tili + "[87F34B]" + reward.Num + "[-]";
                }
                else if (reward.Type == 4)
                {
                    resetMagic += Face_Exp + "[87F34B]" + reward.Num + "[-]";
                }
                else if (reward.Type == 16)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_LingLuBi + "[87F34B]" + reward.Num + "[-]";
                }
                else if (reward.Type == 13)
                {
                    if (!resetMoneys.Equals(begin))
                        resetMoneys += "，";
                    resetMoneys += Face_JiuTianTiBi + "[87F34B]" + reward.Num + "[-]";
                }

                if (reward.Type == 106)
                {
                    var data = ViSealedXMLHashDB<EquipData, EquipDataCollect>.Data(reward.ID);
                    string tmp = begin + UICommon.GetNameColorByRank(data.Rank, SystemType.equip) + UICommon.GetTextName(data.NameID);
                    ReceiveSystemMsg(tmp);
                }
                else if (reward.Type == 101)
                {
                    if (!resetItems.Equals(begin))
                        resetItems += "，";
                    var itemStruct = ViSealedDB<ItemStruct>.Data(reward.ID);
                    var name = ViSealedDB<UITextStruct>.Data(itemStruct.NameLocalID).Name;
                    var color = UICommon.GetNameColorByRank(itemStruct.m_Rank, SystemType.item);
                    resetItems += (color + name + (reward.Num > 1 ? "x" + reward.Num : string.Empty) + "[-]");
                }
            }
            if (!resetItems.Equals(begin))
            {
                ReceiveSystemMsg(resetItems);
            }
            if (!resetMagic.Equals(begin))
            {
                ReceiveSystemMsg(resetMagic);
            }
            if (!resetMoneys.Equals(begin))
            {
                ReceiveSystemMsg(resetMoneys);
            }
            if (!resetLife.Equals(begin))
            {
                ReceiveSystemMsg(resetLife);
            }
        }

        /// <summary>
        /// Drops messages whose target or sender is on the local player's blacklist before a
        /// ChatInfo is built, so dropped messages consume no chat id.
        /// </summary>
        public void PushMsg(ChatProperty property)
        {
            //过滤屏蔽
            if (IsShield((ulong)property.TargetID) || IsShield(property.Sender.PlayerID))
            {
                return;
            }
            ChatInfo chatInfo = new ChatInfo(property);
            // Army messages may also show a bubble in SkyMonsterShangZhenWnd and set KuaFuRedShow.
            if (chatInfo.chatChannel == EChatChannel.eArmy)
            {
                SetKuaFuRed(chatInfo);
            }
            PushMsg(chatInfo, chatInfo.chatChannel);
            // System messages never raise the unread flag. Other messages raise it only while the
            // main chat window is closed, and the small window shows its sign if it is open.
            if (chatInfo.chatChannel != EChatChannel.eSystem && !AllWndInstance.Instance.ChatMainWndIns.IsOpen())
            {
                HaveNewMsg = true;
                if (AllWndInstance.Instance.SmallChatWndIns.IsOpen())
                {
                    AllWndInstance.Instance.SmallChatWndIns.Comp.ShowSign();
                }
            }
        }

        /// <summary>
        /// Inserts at index 0, so index 0 is the newest. When the list holds MaxRecordLines
        /// entries, the last (oldest) element is removed, and the delete callbacks receive its id.
        /// </summary>
        private void PushMsg(ChatInfo info, EChatChannel channel)
        {
            List<ChatInfo> mChatInfos = ChatInfoDic[channel];
            if (mChatInfos.Count >= MaxRecordLines)
            {
                foreach (var callBack in mDelChatCallBack)
                {
                    callBack(mChatInfos[mChatInfos.Count - 1].chatId);
                }
                mChatInfos.RemoveAt(mChatInfos.Count - 1);
            }
            if (channel == EChatChannel.eTeam)
            {
                // Team messages are also recorded in the world list. That push goes through
                // PushMainUIMsg again, so the same info can appear twice in the main-screen feed.
                PushMsg(info, EChatChannel.eWorld);
            }
            // The main feed is updated before the channel insert. Its visibility filters do not
            // affect the channel list.
            PushMainUIMsg(info);
            mChatInfos.Insert(0, info);
            // Records info.chatChannel, not channel, so a team message copied into the world list
            // registers only eTeam for the refresh callbacks.
            if (!mRefreshCache.Contains(info.chatChannel))
            {
                mRefreshCache.Add(info.chatChannel);
            }
        }

        private void PushMainUIMsg(ChatInfo info)
        {
            // Team messages share the world visibility key.
            if (info.chatChannel == EChatChannel.eWorld || info.chatChannel == EChatChannel.eTeam)
            {
                if (PlayerPrefs.GetInt(WorldNamePre, 0) == 1)
                {
                    return;
                }
            }
            if (info.chatChannel == EChatChannel.eArmy)
            {
                if (PlayerPrefs.GetInt(ArmyNamePre, 0) == 1)
                {
                    return;
                }
            }
            if (info.chatChannel == EChatChannel.eFaction)
            {
                if (PlayerPrefs.GetInt(FactionNamePre, 0) == 1)
                {
                    return;
                }
            }
            if (info.chatChannel == EChatChannel.ePrivate)
            {
                if (PlayerPrefs.GetInt(PrivateNamePre, 0) == 1)
                {
                    return;
                }
            }
            if (info.chatChannel == EChatChannel.eScene)
            {
                if (PlayerPrefs.GetInt(SceneNamePre, 0) == 1)
                {
                    return;
                }
            }
            if (info.chatChannel == EChatChannel.eSystem)
            {
                if (PlayerPrefs.GetInt(SystemNamePre, 0) == 1)
                {
                    return;
                }
            }
            if (mMainUIChatInfos.Count > MaxRecordLines)
            {
                mMainUIChatInfos.RemoveAt(mMainUIChatInfos.Count - 1);
            }
            // The main feed is newest-first like the channel lists and holds the same ChatInfo
            // objects.
            mMainUIChatInfos.Insert(0, info);
        }

        public List<ChatInfo> GetChatInfosByChannel(EChatChannel channel)
        {
            // Returns the stored list itself, so changes made by the caller change the history.
            return ChatInfoDic[channel];
        }

        public List<ChatInfo> GetMainUIChatInfos()
        {
            return mMainUIChatInfos;
        }

        /// <summary>
        /// Removes the channel keys as well as their lists. After a call outside the constructor,
        /// channel lookups throw until keys are added again.
        /// </summary>
        public void ClearData()
        {
            mMainUIChatInfos.Clear();
            ChatInfoDic.Clear();
        }

        public void RegisterChatCallBack(ChatCallBack callBack)
        {
            // Delegate equality compares target and method, so registering the same handler twice
            // has no effect.
            if (!mChatCallBack.Contains(callBack))
            {
                mChatCallBack.Add(callBack);
            }
        }

        public void UnRegisterChatCallBack(ChatCallBack callBack)
        {
            if (mChatCallBack.Contains(callBack))
            {
                mChatCallBack.Remove(callBack);
            }
        }

        public void RegisterDelChatCallBack(DelCallBack callBack)
        {
            if (!mDelChatCallBack.Contains(callBack))
            {
                mDelChatCallBack.Add(callBack);
            }
        }

        public void UnRegisterDeChatCallBack(DelCallBack callBack)
        {
            if (mDelChatCallBack.Contains(callBack))
            {
                mDelChatCallBack.Remove(callBack);
            }
        }

        /// <summary>
        /// Returns an NGUI color tag per channel. Channels not listed, such as eAll, fall back to
        /// the last tag.
        /// </summary>
        public string GetChatChannelColor(EChatChannel channel)
        {
            if (channel == EChatChannel.eSystem)
            {
                return "[DA4C59]"; //红
            }
            if (channel == EChatChannel.eWorld)
            {
                return "[DA994C]";
            }
            if (channel == EChatChannel.eScene)
            {
                return "[57B2E1]";
            }
            if (channel == EChatChannel.eFaction)
            {
                return "[DE4DCB]";
            }
            if (channel == EChatChannel.eArmy)
            {
                return "[EECA68]";
            }
            if (channel == EChatChannel.ePrivate)
            {
                return "[4DDE53]";
            }
            if (channel == EChatChannel.eTeam)
            {
                return "[DECF4D]";
            }
            return "[00ff00]";
        }

        public string GetChatChannelName(EChatChannel channel)
        {
            // The text id is 80081 plus the channel's enum value, so value 2 reads id 80083; the
            // result is wrapped in brackets.
            return "[" + UICommon.GetTextName(80081 + (int)channel) + "]";
        }

        public void ShowChatView(bool isSmallView)
        {
            // true hides the small chat window and false shows it.
            if (isSmallView)
            {
                AllWndInstance.Instance.SmallChatWndIns.Comp.HideSelf();
            }
            else
            {
                AllWndInstance.Instance.SmallChatWndIns.Comp.ShowSelf();
            }
        }

        public bool IsShield(ulong playerId)
        {
            // Wraps the id in ViStreamUInt64 to look it up in the local player's FriendBlackList.
            return Player.LocalPlayer.Property.FriendBlackList.Contain(new ViStreamUInt64(playerId));
        }

        public ulong GetChatId()
        {
            // Pre-increment, so the first id returned is 1.
            return ++mChatId;
        }

        public sbyte GetServerChannel(EChatChannel channel)
        {
            // Inverse of ChatInfo.GetChannel for codes 1..6. eSystem, eAll and any other value map
            // to 0.
            if (channel == EChatChannel.eWorld)
            {
                return 1;
            }
            if (channel == EChatChannel.eScene)
            {
                return 2;
            }
            if (channel == EChatChannel.ePrivate)
            {
                return 3;
            }
            if (channel == EChatChannel.eArmy)
            {
                return 4;
            }
            if (channel == EChatChannel.eFaction)
            {
                return 5;
            }
            if (channel == EChatChannel.eTeam)
            {
                return 6;
            }
            return 0;
        }


        public EChatChannel OpenChannel
        {
            get { return mOpenChannel; }
            set { mOpenChannel = value; }
        }

        public void SetKuaFuRed(ChatInfo info)
        {
            // Does nothing unless SkyMonsterShangZhenWnd is open. KuaFuRedShow then becomes true,
            // with the corner mark, only while the main chat window is closed, and false
            // otherwise.
            if (AllWndInstance.Instance.SkyMonsterShangZhenWnd.IsOpen())
            {
                AllWndInstance.Instance.SkyMonsterShangZhenWnd.Comp.ShowQiPao(info);
                if (!AllWndInstance.Instance.ChatMainWndIns.IsOpen())
                {
                    KuaFuRedShow = true;
                    CornerMaskManager.Instance.SetTargetActive(ECornerMark.eKuaFuRedShow);
                }
                else
                {
                    KuaFuRedShow = false;
                }
            }
        }

        public int LevelLimit(EChatChannel chatChannel)
        {
            // Only world chat has a level requirement; 0 means none.
            if (chatChannel == EChatChannel.eWorld)
            {
                return (int)ConstValue.WorldChatLevelLimit;
            }
            return 0;
        }

        /// <summary>
        /// 获取对应频道的cd时间 
        /// </summary>
        /// <param name="chatChannel"></param>
        /// <returns> 0 表示没有cd时间 </returns>
        private int GetCoolTime(EChatChannel chatChannel)
        {
            if (chatChannel == EChatChannel.eWorld)
            {
                return (int)ConstValue.WorldChatInterval;
            }
            if (chatChannel == EChatChannel.eScene)
            {
                return (int)ConstValue.SpaceChatInterval;
            }
            if (chatChannel == EChatChannel.eTeam)
            {
                return (int)ConstValue.BroadChatInterval;
            }
            return 0;
        }

        /// <summary>
        /// Cooldown length recorded when cooling starts, per channel index. It is set and cleared
        /// together with the channel's entry in coolingTimeComps.
        /// </summary>
        List<int> mIsChannelInCooling;
        /// <summary>
        /// Active cooldown component per channel; its presence marks the channel as cooling.
        /// </summary>
        Dictionary<EChatChannel, CoolingTimeComp> coolingTimeComps;

        public void SetChannelInCooling(EChatChannel channel)
        {
            // A channel already cooling keeps its running timer, so calling again does not restart
            // it.
            if (coolingTimeComps.ContainsKey(channel))
            {
                return;
            }
            // Reads the interval through the shared UIDataMgr.Ins.ChatData instance.
            int coolTime = UIDataMgr.Ins.ChatData.GetCoolTime(channel);
            // Channels with no interval (0) never get a component, so GetChannelInCooling reports
            // 0 for them.
            if (coolTime > 0)
            {
                // The timer lives on its own root GameObject. The channel's int value is its id,
                // which CoolingTimeCallBack turns back into the channel.
                GameObject coolingGo = new GameObject();
                coolingGo.name = "CoolingTimeComp";
                coolingGo.transform.parent = null;
                CoolingTimeComp comp = coolingGo.AddComponent<CoolingTimeComp>();
                comp.StartCooling((int)channel, coolTime, CoolingTimeCallBack);
                mIsChannelInCooling[(int)channel] = coolTime;
                coolingTimeComps.Add(channel, comp);
            }
        }
        /// <summary>
        /// 获取频道剩余的冷却时间
        /// </summary>
        /// <returns>剩余冷却时间，0 表示不在冷却中</returns>
        public int GetChannelInCooling(EChatChannel channel)
        {
            CoolingTimeComp comp = null;
            // While a component exists, its live remaining time is returned; otherwise the stored
            // slot is returned, which is 0 once CoolingTimeCallBack has run.
            if (coolingTimeComps.TryGetValue(channel, out comp))
            {
                return comp.GetLastTime();
            }
            return mIsChannelInCooling[(int)channel];
        }

        private void CoolingTimeCallBack(int id)
        {
            EChatChannel channel = (EChatChannel)id;
            // Removing the entry lets the next SetChannelInCooling start a new cooldown.
            coolingTimeComps.Remove(channel);
            mIsChannelInCooling[id] = 0;
        }

        public bool IsInArmy
        {
            get { return false; }
        }

        public bool IsInFaction
        {
            get { return false; }
        }

        public bool IsFriend(ulong playerId)
        {
            return true;
        }

        public void ReceiveChouKaReward(List<ConsumeItems> consumeItems, bool isHero)
        {
            // The header text id depends on isHero, and unlike in ReceiveRewardMsg it carries no
            // color tag.
            string begin = UICommon.GetTextName(isHero ? 9999005 : 9999006);
            string resetItems = begin;
            foreach (var reward in consumeItems)
            {
                if (reward.ItemType == 101)
                {
                    var itemStruct = ViSealedDB<ItemStruct>.Data((int)reward.ItemID);
                    // Items of rank 3 or lower are left out: ranks 2 and 5 list only the rank-5
                    // item, and a draw of only low ranks sends nothing.
                    if (itemStruct.m_Rank <=3)
                    {
                        continue;
                    }
                    if (!resetItems.Equals(begin))
                        resetItems += "，";
                    var name = ViSealedDB<UITextStruct>.Data(itemStruct.NameLocalID).Name;
                    var color = UICommon.GetNameColorByRank(itemStruct.m_Rank, SystemType.item);
                    resetItems += (color + name + (reward.ItemCount > 1 ? "x" + reward.ItemCount : string.Empty) + "[-]");
                }
            }
            if (!resetItems.Equals(begin))
            {
                ReceiveSystemMsg(resetItems);
            }
        }
        /// <summary>
        /// Removes each ChatInfo listed in NeedDeleteChatInfoDic from the matching channel list. It
        /// does not empty NeedDeleteChatInfoDic, fire delete callbacks or touch the main feed.
        /// </summary>
        public void PopMsg()
        {
            foreach (var itemPair in NeedDeleteChatInfoDic)
            {
                if (itemPair.Value.Count > 0)
                {
                    List<ChatInfo> chatInfos = ChatInfoDic[itemPair.Key];
                    foreach (var item in itemPair.Value)
                    {
                        chatInfos.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Per-channel ChatInfo objects waiting for PopMsg to remove them.
        /// </summary>
        Dictionary<EChatChannel, List<ChatInfo>> NeedDeleteChatInfoDic;

        private void CheckDelChatInfos(EChatChannel channel, List<ChatInfo> infos)
        {
            if (infos.Count >= MaxRecordLines)
            {
                List<ChatInfo> chatInfos = null;
                if (!NeedDeleteChatInfoDic.TryGetValue(channel, out chatInfos))
                {
                    chatInfos = new List<ChatInfo>();
                }

                chatInfos.Add(infos[0]);
            }
        }

        private EInsertTitleType mLastTitleType;

        public EInsertTitleType LastTitleType
        {
            get { return mLastTitleType; }
            set { mLastTitleType = value; }
        }

        public List<List<EquipData>> GetEquips()
        {
            // Splits the equipment table into pages of 10 in table order: 23 entries give pages of
            // 10, 10 and 3, and an empty table gives an empty list.
            List<EquipData> equipDatas = ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas;
            List<List<EquipData>> dataPager = new List<List<EquipData>>();
            List<EquipData> newData = new List<EquipData>();
            foreach (var data in equipDatas)
            {
                newData.Add(data);
                if (newData.Count == 10)
                {
                    dataPager.Add(newData);
                    newData = new List<EquipData>();
                }
            }
            if (newData.Count > 0)
            {
                dataPager.Add(newData);
            }
            return dataPager;
        }
}
