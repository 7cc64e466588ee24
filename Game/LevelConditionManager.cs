/*
 * Decides a level's win or loss on the client. Spawns and deaths of local heroes and enemies are
 * recorded in static alive-state maps through the register and death events. BeginCondition
 * creates a component whose coroutine calls Ticker every 0.1 s, and StartLevelCondition arms the
 * checks and builds the star estimate. Ticker and the victory and end events all funnel into
 * SettleLevel, which acts once per level because of mLevelIsEnd. ResetLevelCondition, also run by
 * DisposeLevelCondition, clears everything for the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HayUtil;

/// <summary>
/// 关卡条件管理.
/// 统计落地英雄与敌人的出生/死亡, 判定关卡胜负, 并在胜负已定时开始结算.
/// </summary>
public class LevelConditionManager : MonoBehaviour
{
    #region 数据
    /// 自身.
    static LevelConditionManager SELF = null;
    /// 落地英雄存活状态.
    static Dictionary<ulong, bool> mLocalHeroAliveStateDict = new Dictionary<ulong, bool>();
    /// 敌人存活状态.
    static Dictionary<ulong, bool> mEnemyAliveStateDict = new Dictionary<ulong, bool>();
    /// <summary>
    /// Taken from the map size, so it counts distinct registered heroes and does not drop on death.
    /// </summary>
    static uint mTotalLocalHeroCount = 0;
    /// <summary>
    /// Counts every accepted death event, so a hero that revives and dies again is counted twice.
    /// </summary>
    static uint mLocalHeroDeadCount = 0;
    /// <summary>
    /// Counts only alive-to-dead changes of registered enemies.
    /// </summary>
    static uint mEnemyDeadCount = 0;
    /// 关卡条件开始检测.
    static bool mLevelConditionStarted = false;
    /// 敌人全部出生.
    static bool mAllEnemyBorn = false;
    /// 敌人全部出生并死亡后自动胜利结算.
    static bool mAutoVictorySettle = false;
    /// <summary>
    /// Meaningful only once mLevelIsEnd is true.
    /// </summary>
    static bool mLevelIsVictory = false;
    /// 关卡胜负已定.
    static bool mLevelIsEnd = false;
    /// 星级评估已建立.
    static bool mEstimateBegun = false;

    /// 外部(界面)判定关卡失败.
    public static bool LevelConditionExternalFailFlag = false;
    /// 是否播放胜利表现.
    public static bool EnablePlayVictoryShow = true;

    /// <summary>
    /// Seconds between Ticker calls in SyncConditionProcess.
    /// </summary>
    public static readonly float SyncConditionTimeDeltaLenght = 0.1f;
    #endregion

    #region 属性
    public static bool LevelIsVictory
    {
        get { return mLevelIsVictory; }
    }

    public static uint LocalHeroDeadCount
    {
        get { return mLocalHeroDeadCount; }
    }

    public static uint EnemyDeadCount
    {
        get { return mEnemyDeadCount; }
    }

    public static uint TotalLocalHeroCount
    {
        get { return mTotalLocalHeroCount; }
    }

    public static bool AllEnemyBorn
    {
        get { return mAllEnemyBorn; }
    }

    /// <summary>
    /// 已注册的敌人全部死亡.
    /// </summary>
    public static bool EnemyAllDeath
    {
        get
        {
            // With no enemies registered this returns true; Ticker also requires mAllEnemyBorn
            // before trusting it.
            foreach (bool alive in mEnemyAliveStateDict.Values)
            {
                if (alive)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// 已注册的落地英雄全部死亡 (没有英雄时不算).
    /// </summary>
    public static bool LocalHeroAllDeath
    {
        get
        {
            // An empty map counts as not all dead, so a level whose heroes are not registered yet
            // does not fail at once.
            if (mLocalHeroAliveStateDict.Count == 0)
            {
                return false;
            }
            foreach (bool alive in mLocalHeroAliveStateDict.Values)
            {
                if (alive)
                {
                    return false;
                }
            }
            return true;
        }
    }
    #endregion

    #region 注册与事件
    /// <summary>
    /// 注册接口.
    /// </summary>
    public static void RegisterCharacter(System.UInt64 _ID, System.UInt32 _template, LocalEntityCamp _camp)
    {
        // An ID or template of 0 is ignored.
        if (_ID == 0 || _template == 0)
        {
            return;
        }

        // Only enemies are tracked here; registering a known ID again keeps its current alive
        // state.
        if (_camp == LocalEntityCamp.Camp_LocalEnemy && !mEnemyAliveStateDict.ContainsKey(_ID))
        {
            mEnemyAliveStateDict.Add(_ID, true);
        }
    }

    /// <summary>
    /// 注册落地英雄接口.
    /// </summary>
    public static void RegisterLocalHero(System.UInt64 _ID, System.UInt32 _template, LocalEntityCamp _camp)
    {
        if (_ID == 0 || _template == 0)
        {
            return;
        }

        if (_camp == LocalEntityCamp.Camp_LocalHero && !mLocalHeroAliveStateDict.ContainsKey(_ID))
        {
            mLocalHeroAliveStateDict.Add(_ID, true);
            mTotalLocalHeroCount = (uint)mLocalHeroAliveStateDict.Count;
        }
    }

    /// <summary>
    /// 英雄复活.
    /// </summary>
    public static void ReviveLocalHero(System.UInt64 _ID, System.UInt32 _template, LocalEntityCamp _camp)
    {
        if (mLocalHeroAliveStateDict.ContainsKey(_ID))
        {
            // Reviving does not lower mLocalHeroDeadCount.
            mLocalHeroAliveStateDict[_ID] = true;
        }
        else
        {
            // An unknown ID is registered, which also raises mTotalLocalHeroCount.
            RegisterLocalHero(_ID, _template, _camp);
        }
    }

    /// <summary>
    /// 敌人死亡事件.
    /// </summary>
    public static void DeadEvent(iCharacterControllerBaseInterface _host)
    {
        // Deaths after the level is decided are ignored, so counts freeze at settlement.
        if (mLevelIsEnd || _host == null || _host.Camp != LocalEntityCamp.Camp_LocalEnemy)
        {
            return;
        }

        bool alive;
        // Unregistered or already dead enemies are skipped, so a repeated death event is counted
        // once.
        if (mEnemyAliveStateDict.TryGetValue(_host.ID, out alive) && alive)
        {
            mEnemyAliveStateDict[_host.ID] = false;
            mEnemyDeadCount++;
        }
    }

    /// <summary>
    /// 落地英雄死亡事件. 爬塔(210)全灭时先由战斗界面询问复活.
    /// </summary>
    public static void LocalHeroDeadEvent(cHeroController _hero)
    {
        if (mLevelIsEnd || _hero == null || _hero.Camp != LocalEntityCamp.Camp_LocalHero)
        {
            return;
        }

        // Counted even when the hero was never registered.
        mLocalHeroDeadCount++;
        if (mLocalHeroAliveStateDict.ContainsKey(_hero.ID))
        {
            mLocalHeroAliveStateDict[_hero.ID] = false;
        }

        // In tower battles a wiped team is handed to the battle window's revive prompt, and Ticker
        // does not fail the level for it.
        if (LocalHeroAllDeath && IsTowerBattle && AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.PlayerDeathOnBattle();
        }
    }

    public static void AllEnemyIsBornedEvent()
    {
        mAllEnemyBorn = true;
    }

    public static void LevelAutoVictorySettleEvent()
    {
        mAutoVictorySettle = true;
    }

    public static void LevelVictoryEvent()
    {
        SettleLevel(true);
    }

    /// <summary>
    /// 关卡结束: 未胜利即失败.
    /// </summary>
    public static void LevelEndEvent()
    {
        // Example: if nothing has settled, mLevelIsVictory is still false, so this settles as a
        // loss; if already settled, SettleLevel returns at once.
        SettleLevel(mLevelIsVictory);
    }
    #endregion

    #region 流程
    /// <summary>
    /// 重置关卡条件数据.
    /// </summary>
    public static void ResetLevelCondition()
    {
        mLocalHeroAliveStateDict.Clear();
        mEnemyAliveStateDict.Clear();
        mTotalLocalHeroCount = 0;
        mLocalHeroDeadCount = 0;
        mEnemyDeadCount = 0;
        mLevelConditionStarted = false;
        mAllEnemyBorn = false;
        mAutoVictorySettle = false;
        mLevelIsVictory = false;
        mLevelIsEnd = false;
        mEstimateBegun = false;
        LevelConditionExternalFailFlag = false;
        EnablePlayVictoryShow = true;
    }

    /// <summary>
    /// 关闭条件检测.
    /// </summary>
    public static void DisposeLevelCondition()
    {
        if (SELF != null)
        {
            SELF.enabled = false;
            // Disabling first runs OnDisable at once, stopping the Ticker coroutine before the
            // deferred Destroy.
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }
        ResetLevelCondition();
    }

    /// <summary>
    /// 开启条件检测.
    /// </summary>
    public static void BeginCondition()
    {
        // Only one checker exists at a time; condition state is not reset here, only the settle
        // data below.
        if (SELF != null)
        {
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }

        GameObject go = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(go, "LevelCondition");
        go.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        // Adding the component to an active object runs OnEnable, which starts the polling
        // coroutine.
        SELF = go.AddComponent<LevelConditionManager>();
        SELF.enabled = true;
        // 新关卡的结算数据(输出统计, 英雄与敌人的结算记录)从零开始.
        LevelSettleDataMoudle.ResetLevelSettleData();

        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// 关卡开始: 开始判定条件与星级评估.
    /// </summary>
    public static void StartLevelCondition()
    {
        mLevelConditionStarted = true;

        SpaceData spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(cGameChiefDispatcher.MapID);
        // Without check data no estimate is built, and SettleLevel then skips the final estimate
        // tick.
        if (spaceData != null && spaceData.CheckData.Data != null)
        {
            LevelEstimateManager.DisposeLevelEstimate(spaceData, spaceData.CheckData.Data);
            LevelEstimateManager.BeginEstimate();
            mEstimateBegun = true;
        }
    }

    void OnEnable()
    {
        // Each enable starts a fresh polling loop; OnDisable stops it.
        StartCoroutine(SyncConditionProcess());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator SyncConditionProcess()
    {
        while (true)
        {
            Ticker();
            yield return new WaitForSeconds(SyncConditionTimeDeltaLenght);
        }
    }

    /// <summary>
    /// 判定胜负. 只有客户端自检模式下执行.
    /// </summary>
    public static void Ticker()
    {
        // Checks stay off until StartLevelCondition, after the level ends, and whenever
        // GameWorld.ExecLocalCondition is false.
        if (!mLevelConditionStarted || mLevelIsEnd || !GameWorld.ExecLocalCondition)
        {
            return;
        }

        // The order sets priority: external fail or timeout, then a team wipe, then victory, so a
        // wipe on the same tick as the last kill is a loss.
        if (LevelConditionExternalFailFlag || (LevelTimeModule.LevelHasTimeLimit && LevelTimeModule.LevelIsTimeOut))
        {
            SettleLevel(false);
        }
        else if (LocalHeroAllDeath && !IsTowerBattle)
        {
            SettleLevel(false);
        }
        else if (mAutoVictorySettle && mAllEnemyBorn && EnemyAllDeath)
        {
            // Auto victory needs the auto-settle flag, every enemy spawned, and every registered
            // enemy dead.
            SettleLevel(true);
        }
    }

    /// <summary>
    /// 关卡胜负已定, 开始结算: 评估最终星级, 关卡星(1号)定下后同步结算数据.
    /// </summary>
    public static void SettleLevel(bool _victory)
    {
        if (mLevelIsEnd)
        {
            return;
        }

        // Set first so any later settle call or death event does nothing.
        mLevelIsEnd = true;
        mLevelIsVictory = _victory;
        cGameChiefDispatcher.Instance.StartSellte();

        // With the battle window open a final estimate tick runs and star 1 is set from the
        // result; otherwise the estimate is ended and settle data is synced directly.
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            if (mEstimateBegun)
            {
                LevelEstimateManager.Ticker();
            }
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetEstimateState(1, _victory ? LevelEstimateState.LE_GET : LevelEstimateState.LE_CANNOTGET);
        }
        else
        {
            LevelEstimateManager.EndEstimate();
            LevelSettleDataMoudle.StartSyncSettleData();
        }
    }

    static bool IsTowerBattle
    {
        // True only when the local player exists and its battle type equals BATTLE_TOWER.
        get { return LocalPlayerControler.Instance != null && LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == (int)IntercationType.BATTLE_TOWER; }
    }
    #endregion
}
