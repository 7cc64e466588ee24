-- Base.LuaInit: the globals that ViLua.Init and the C# hooks read, in their plainest form.

-- Read by ViLua.Init as ProjectAVersion.ID (ViLua.VersionID).
ProjectAVersion = { ID = 1 }

-- The Lua views, by window name (ViLua.GetLuaView): controllers built from their scripts
-- (View.<name>), registered under their window module names as the C# callers open them.
LuaView = {
    OnlineRewardWnd = CS.LuaViewController("View.OnlineRewardWnd", "WND_OnLineReward_Lua", "P_OnLineRewardWnd"),
}

-- One node per PlayMaker LuaAction: the action's own table, falling back to its script's
-- environment for the hooks and values the script defines.
LuaActionUtil = {}
function LuaActionUtil.NewNode(luaAction, actionEnv)
    return setmetatable({ luaAction = luaAction }, { __index = actionEnv })
end

-- The metatables of the buff and skill contexts' environments: they fall back to the globals.
LuaBuffControllerContext = { metatable = { __index = _G } }
LuaSkillControllerContext = { metatable = { __index = _G } }

-- Corner marks in the Lua range: none is lit, the data comes back as it was given.
LuaCornerMarkManager = {}
function LuaCornerMarkManager.GetCornerMarkState(eCornerMark, data)
    return data
end

-- No scene type has a Lua progress: nil lets GameSence use its own.
function LuaCreateSpaceProgress(spaceType)
    return nil
end

-- The next-day login reward (the main window's button): a new player has none to take yet (0).
TianJiangShenBingHelper = {}
function TianJiangShenBingHelper.GetRewardState()
    return 0
end

-- Called by UIDataMgr.Clear (exit to the login, logout) after the C# stores are released: the
-- Lua-side UI data to reset is held by the Lua views the repo doesn't have, so there is none here.
function CleanUIDataMng()
end
