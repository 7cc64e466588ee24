/*
 * Lets a Lua script extend a SpaceBattleProgress. The constructor creates an environment, exposes
 * this object as csSpace, loads the script using its name as both path and module name, and caches
 * the script's functions. For AddEnemy, AddSyncBattleMonster, AddLocalOtherHero and
 * GetEnemyProperty, a Lua function that exists replaces the base method. For the enter, ready,
 * start and exit events, the base method runs first and the Lua function runs after it.
 */
using System;
using UnityEngine;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class LuaSpaceBattleProgress : SpaceBattleProgress
{
    LuaTable spaceEnv;

    Action<HeroProperty> luaAddEnemy;
    Action<BattleMonster, int, LocalEntityControlMode, LocalEntityCommandSyncMode> luaAddSyncBattleMonster;
    Action<HeroProperty> luaAddLocalOtherHero;

    Action luaEnterSpace;
    Action luaLevelIsReadyEventToServer;
    Action luaServerAllClientReadyCommand;
    Action luaServerStartBattleCommand;
    Action luaExitSpace;
    Func<ulong, HeroProperty> luaGetEnemyProperty;

    public LuaSpaceBattleProgress(string luaScriptName)
    {
        spaceEnv = ViLua.GetNewEnv();
        // csSpace is set before loading, so the script can use it at load time.
        spaceEnv.Set("csSpace", this);
        ViLua.LoadLuaScript(luaScriptName, luaScriptName, spaceEnv);

        spaceEnv.Get("AddEnemy", out luaAddEnemy);
        spaceEnv.Get("AddSyncBattleMonster", out luaAddSyncBattleMonster);
        spaceEnv.Get("AddLocalOtherHero", out luaAddLocalOtherHero);

        spaceEnv.Get("EnterSpace", out luaEnterSpace);
        spaceEnv.Get("LevelIsReadyEventToServer", out luaLevelIsReadyEventToServer);
        spaceEnv.Get("ServerAllClientReadyCommand", out luaServerAllClientReadyCommand);
        spaceEnv.Get("ServerStartBattleCommand", out luaServerStartBattleCommand);
        spaceEnv.Get("ExitSpace", out luaExitSpace);
        spaceEnv.Get("GetEnemyProperty", out luaGetEnemyProperty);
    }

    /// <summary>
    /// When the script defines AddEnemy, the base version is skipped entirely.
    /// </summary>
    public override void AddEnemy(HeroProperty kPropertty)
    {
        if (luaAddEnemy != null)
        {
            luaAddEnemy(kPropertty);
            return;
        }

        base.AddEnemy(kPropertty);
    }

    public override void AddSyncBattleMonster(BattleMonster kMonster, int kMonsterLevel, LocalEntityControlMode kEntityControlMode, LocalEntityCommandSyncMode kEntityCommandSyncMode)
    {
        if (luaAddSyncBattleMonster != null)
        {
            luaAddSyncBattleMonster(kMonster, kMonsterLevel, kEntityControlMode, kEntityCommandSyncMode);
            return;
        }

        base.AddSyncBattleMonster(kMonster, kMonsterLevel, kEntityControlMode, kEntityCommandSyncMode);
    }

    public override void AddLocalOtherHero(HeroProperty kPropertty)
    {
        if (luaAddLocalOtherHero != null)
        {
            luaAddLocalOtherHero(kPropertty);
            return;
        }

        base.AddLocalOtherHero(kPropertty);
    }

    public override void EnterSpace()
    {
        // The base step runs before Lua, so the Lua handler sees the state after the base has
        // entered the space.
        base.EnterSpace();
        if (luaEnterSpace != null)
        {
            luaEnterSpace();
        }
    }

    public override void LevelIsReadyEventToServer()
    {
        base.LevelIsReadyEventToServer();
        if (luaLevelIsReadyEventToServer != null)
        {
            luaLevelIsReadyEventToServer();
        }
    }


    public override void ServerAllClientReadyCommand()
    {
        base.ServerAllClientReadyCommand();
        if (luaServerAllClientReadyCommand != null)
        {
            luaServerAllClientReadyCommand();
        }
    }

    public override void ServerStartBattleCommand()
    {
        base.ServerStartBattleCommand();
        if (luaServerStartBattleCommand != null)
        {
            luaServerStartBattleCommand();
        }
    }

    public override void ExitSpace()
    {
        base.ExitSpace();
        if (luaExitSpace != null)
        {
            luaExitSpace();
        }
    }

    /// <summary>
    /// When Lua defines GetEnemyProperty, its result is returned and the base lookup never runs.
    /// </summary>
    public override HeroProperty GetEnemyProperty(ulong heroID)
    {
        if (luaGetEnemyProperty != null)
        {
            return luaGetEnemyProperty(heroID);
        }
        return base.GetEnemyProperty(heroID);
    }
}
