-- Net.PlayerCellClientExecer: the cell server's calls to the player that C# hands to Lua, by the
-- function index of PlayerCellClientMethod; each reads its arguments with the game's serializers.
PlayerCellClientExecer = {}

local handlers = {
    -- METHOD_2_OnEnterMainSpace(MainSpaceProperty)
    [2] = function(player, IS)
        local spaceInfo = CS.MainSpacePropertySerializer.Read(IS)
        player:OnEnterMainSpace(spaceInfo)
    end,
    -- METHOD_312_OnOpenSystem(List<Int32>)
    [312] = function(player, IS)
        player:OnOpenSystem(CS.Int32Serializer.ReadListInt32(IS))
    end,
}

function PlayerCellClientExecer.OnMessage(player, funcIdx, IS)
    local handler = handlers[funcIdx]
    if handler == nil then
        print('PlayerCellClientExecer: no Lua handler for function ' .. tostring(funcIdx))
        return
    end
    handler(player, IS)
end
