-- Net.PlayerCellClientExecer: the cell server's calls to the player that C# hands to Lua.
PlayerCellClientExecer = {}

function PlayerCellClientExecer.OnMessage(player, funcIdx, IS)
    print('PlayerCellClientExecer: no Lua handler for function ' .. tostring(funcIdx))
end
