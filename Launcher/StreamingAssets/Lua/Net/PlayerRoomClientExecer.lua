-- Net.PlayerRoomClientExecer: the room server's calls to the player that C# hands to Lua, by the
-- function index of PlayerRoomClientMethod; read as Net.PlayerCellClientExecer reads the cell's.
PlayerRoomClientExecer = {}

-- A list argument of protocol structs: the count (an int), then each struct by its serializer's
-- Read, gathered in a C# List<T> (T named in full: a type of the game's assembly) for the Player method.
local function ReadList(serializer, typeName, IS)
    local listType = CS.System.Type.GetType('System.Collections.Generic.List`1[[' .. typeName .. ', Assembly-CSharp]]')
    local list = CS.System.Activator.CreateInstance(listType)
    local count = CS.Int32Serializer.ReadInt32(IS)
    -- As the serializers' own list readers: a count past the stream's end reads as none.
    if count > IS.RemainLength then
        count = 0
    end
    for i = 1, count do
        list:Add(serializer.Read(IS))
    end
    return list
end

local handlers = {
    -- OnRoomPing(long)
    [0] = function(player, IS) player:OnRoomPing(CS.Int64Serializer.ReadInt64(IS)) end,
    -- OnEnterGVESpace(BattleSpaceProperty, List<string>)
    [1] = function(player, IS)
        local kProperty = CS.BattleSpacePropertySerializer.Read(IS)
        local NameList = CS.StringSerializer.ReadListViString(IS)
        player:OnEnterGVESpace(kProperty, NameList)
    end,
    -- OnChangeBuff(BuffResult)
    [2] = function(player, IS) player:OnChangeBuff(CS.BuffResultSerializer.Read(IS)) end,
    -- OnSyncPos(List<SyncPosInfo>)
    [3] = function(player, IS) player:OnSyncPos(ReadList(CS.SyncPosInfoSerializer, 'TLProtocol.Data.SyncPosInfo', IS)) end,
    -- OnAllLoadFinish(SByte)
    [4] = function(player, IS) player:OnAllLoadFinish(CS.Int8Serializer.ReadInt8(IS)) end,
    -- OnFireSkill(List<FireSkillStruct>)
    [5] = function(player, IS) player:OnFireSkill(ReadList(CS.FireSkillStructSerializer, 'TLProtocol.Data.FireSkillStruct', IS)) end,
    -- OnSummonObject(List<SummonObjectInfo>)
    [6] = function(player, IS) player:OnSummonObject(ReadList(CS.SummonObjectInfoSerializer, 'TLProtocol.Data.SummonObjectInfo', IS)) end,
    -- OnSyncHP(List<SyncHPInfo>)
    [7] = function(player, IS) player:OnSyncHP(ReadList(CS.SyncHPInfoSerializer, 'TLProtocol.Data.SyncHPInfo', IS)) end,
    -- OnClearSpace(FinishSpaceResult)
    [8] = function(player, IS) player:OnClearSpace(CS.FinishSpaceResultSerializer.Read(IS)) end,
    -- OnGroupBattleFlag(Int64, SByte)
    [9] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local Flag = CS.Int8Serializer.ReadInt8(IS)
        player:OnGroupBattleFlag(PlayerID, Flag)
    end,
    -- OnChat(List<ChatProperty>)
    [10] = function(player, IS) player:OnChat(ReadList(CS.ChatPropertySerializer, 'ChatProperty', IS)) end,
    -- OnAoyiPoint(Int64, SByte)
    [11] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local Point = CS.Int8Serializer.ReadInt8(IS)
        player:OnAoyiPoint(PlayerID, Point)
    end,
    -- OnChangeBattlePlayerState(Int64, SByte)
    [12] = function(player, IS)
        local PlayerID = CS.Int64Serializer.ReadInt64(IS)
        local State = CS.Int8Serializer.ReadInt8(IS)
        player:OnChangeBattlePlayerState(PlayerID, State)
    end,
    -- OnSelfControlObject(List<long>)
    [13] = function(player, IS) player:OnSelfControlObject(CS.Int64Serializer.ReadListInt64(IS)) end,
    -- OnRoomError(SByte, Int32)
    [14] = function(player, IS)
        local Error = CS.Int8Serializer.ReadInt8(IS)
        local iParam = CS.Int32Serializer.ReadInt32(IS)
        player:OnRoomError(Error, iParam)
    end,
    -- OnSendVoice(VoiceInfo)
    [15] = function(player, IS) player:OnSendVoice(CS.VoiceInfoSerializer.Read(IS)) end,
}

function PlayerRoomClientExecer.OnMessage(player, funcIdx, IS)
    local handler = handlers[funcIdx]
    if handler == nil then
        print('PlayerRoomClientExecer: no Lua handler for function ' .. tostring(funcIdx))
        return
    end
    handler(player, IS)
end
