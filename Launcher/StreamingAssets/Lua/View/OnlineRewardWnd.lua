-- View.OnlineRewardWnd: the online-reward window's script, loaded into its LuaViewController's
-- environment (csView is the controller). The red dot is set from C# (GameApplication,
-- OnLineReward); OnLineReward.OnShowReward calls Init on the view's Comp once the window is open.
OnLineRedPoint = false

-- The window's panel: a LuaBaseSubPanelComp on its Anchors running View.OnlineRewardComp.
function AddReference()
    Comp = CS.LuaBaseSubPanelComp.AttachLua(csView.Anchors, "View.OnlineRewardComp")
    csView:AddSubPanel(Comp)
end
