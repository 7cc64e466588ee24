-- Net.PlayerRoomClientExecer: the room server's calls to the player that C# hands to Lua.
PlayerRoomClientExecer = {}

function PlayerRoomClientExecer.OnMessage(player, funcIdx, IS)
    print('PlayerRoomClientExecer: no Lua handler for function ' .. tostring(funcIdx))
end
