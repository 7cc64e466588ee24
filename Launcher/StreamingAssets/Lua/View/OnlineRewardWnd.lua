-- View.OnlineRewardWnd: the online-reward window's script, loaded into its LuaViewController's
-- environment (csView is the controller). The red dot is set from C# (GameApplication,
-- OnLineReward); no lifecycle hook is written yet.
OnLineRedPoint = false
