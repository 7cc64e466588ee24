-- View.OnlineRewardComp: the online-reward window's panel (Comp of View.OnlineRewardWnd; csComp is
-- the LuaBaseSubPanelComp). Init is what C# calls when the window opens (OnLineReward.OnShowReward);
-- the reward list it would fill is the game's Lua view code, which the repo doesn't hold.
function Init()
end
