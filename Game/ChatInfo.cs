/*
 * Holds one chat message as the client shows it, copied from a server ChatProperty when
 * constructed. Each instance takes the next id from the shared ChatDataMgr, maps the server
 * channel code to EChatChannel, and decides through EItemType whether a row is the local player's,
 * another player's or a notice.
 */
using UnityEngine;

public class ChatInfo
{
    public ulong chatId;
    public EChatChannel chatChannel;
    public long targetId;
    public ulong playerId;
    public uint playerBaseId;
    public uint playerLevel;
    public int playerVip;
    public string content;
    public string playerName;
    public long offLineTime;
    public uint power;
    public string guildName;
    public sbyte badget;
    public long sendTime;

    public ChatInfo(ChatProperty property)
    {
        // Every construction consumes an id, including instances made outside PushMsg.
        chatId = UIDataMgr.Ins.ChatData.GetChatId();
        targetId = property.TargetID;
        playerId = property.Sender.PlayerID;
        playerBaseId = property.Sender.ServantTemplateID;
        playerLevel = property.Sender.Level;
        playerVip = property.Sender.VIP;
        content = property.Content;
        sendTime = property.SendTime;
        // The local player's own messages show a fixed literal instead of the sender name.
        if (playerId == Player.LocalPlayerID)
        {
            playerName = "我";
        }
        else
        {
            playerName = property.Sender.Name;
        }
        offLineTime = property.Sender.OffLineTime;
        power = property.Sender.Power;
        guildName = property.GuildName;
        badget = property.Sender.EquipedBadget;

        chatChannel = GetChannel(property.Channel);
    }

    /// <summary>
    /// Codes 1..6 match ChatDataMgr.GetServerChannel; 0 and any unknown code become eSystem.
    /// </summary>
    public EChatChannel GetChannel(int serverChannel)
    {
        if (serverChannel == 1)
        {
            return EChatChannel.eWorld;
        }
        else if (serverChannel == 2)
        {
            return EChatChannel.eScene;
        }
        else if (serverChannel == 3)
        {
            return EChatChannel.ePrivate;
        }
        else if (serverChannel == 4)
        {
            return EChatChannel.eArmy;
        }
        else if (serverChannel == 5)
        {
            return EChatChannel.eFaction;
        }
        else if (serverChannel == 6)
        {
            return EChatChannel.eTeam;
        }
        return EChatChannel.eSystem;
    }

    public EChatItemType EItemType
    {
        get
        {
            // In these channels only the sender decides, even when playerId is 0.
            if (chatChannel == EChatChannel.eWorld || chatChannel == EChatChannel.eScene || chatChannel == EChatChannel.ePrivate || chatChannel == EChatChannel.eTeam)
            {
                if (playerId == Player.LocalPlayerID)
                {
                    return EChatItemType.eOwn;
                }
                else
                {
                    return EChatItemType.eOthers;
                }
            }
            if (chatChannel == EChatChannel.eSystem)
            {
                return EChatItemType.eMsg;
            }
            // In the remaining channels, a zero sender id marks a notice rather than a player
            // line.
            if (playerId == 0)
            {
                return EChatItemType.eMsg;
            }
            if (playerId == Player.LocalPlayerID)
            {
                return EChatItemType.eOwn;
            }
            return EChatItemType.eOthers;
        }
    }
}
