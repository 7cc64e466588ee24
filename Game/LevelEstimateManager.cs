/*
 * Runs the level's star conditions. DisposeLevelEstimate builds a static list from the level's
 * check data, BeginEstimate creates a host GameObject whose component polls Ticker on a coroutine,
 * and EndEstimate destroys that host. DisposeLevelEstimate must run before BeginEstimate, or
 * Ticker reads a null list.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 更新评估
/// </summary>
public class LevelEstimateManager : MonoBehaviour
{
    #region 方法
    /// <summary>
    /// 评估管理单粒
    /// </summary>
    static LevelEstimateManager SELF;
    /// <summary>
    /// 执行评估列表
    /// </summary>
    static List<Estimate> Estimates;
    /// <summary>
    /// 同步评估条件
    /// </summary>
    public static readonly float SyncEstimateTimeDeltaLenght = 0.1f;
    #endregion

    #region
    void OnEnable()
    {
        StartCoroutine(SyncEstimateProcess());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// 逻辑缓慢更新器
    /// </summary>
    IEnumerator SyncEstimateProcess()
    {
        while (true)
        {
            Ticker();
            // Waits SyncEstimateTimeDeltaLenght (0.1) between passes, so conditions are
            // re-evaluated on that interval rather than every frame.
            yield return Yielders.Get(SyncEstimateTimeDeltaLenght);
        }    
    }
    #endregion
    #region 接口

    /// <summary>
    /// 更新检测器
    /// </summary>
    public static void Ticker()
    {
        for (int i = 0; i < Estimates.Count; i++ )
        {
            // Only conditions that are not yet over and report a final state are handled;
            // LE_CANGET waits for a later tick. Once EstimateOver is set the condition is never
            // read again, so its result cannot flip.
            if (!Estimates[i].EstimateOver && Estimates[i].EstimateState == LevelEstimateState.LE_GET)
            {
                // If the battle window is closed nothing is marked, and the result is sent on a
                // later tick. The HUD slot is the index plus 2, so the first entry goes to slot 2.
                if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
                {
                    // 设置条件完成
                    AllWndInstance.Instance.BattleWndInstance.HudComp.SetEstimateState(i + 2, LevelEstimateState.LE_GET);
                    Estimates[i].EstimateOver = true;
                }
            }
            else if (!Estimates[i].EstimateOver && Estimates[i].EstimateState == LevelEstimateState.LE_CANNOTGET)
            {
                if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
                {
                    // 设置条件完成
                    AllWndInstance.Instance.BattleWndInstance.HudComp.SetEstimateState(i + 2, LevelEstimateState.LE_CANNOTGET);
                    Estimates[i].EstimateOver = true;
                }
            }
        }
    }

    public static void DisposeLevelEstimate(SpaceData _spaceData, SpaceCheckData _spaceCheckData)
    {
        // Rebuilds the list from scratch for each level. A code that maps to LE_UNKOWN, or a null
        // from the creator, is left out, so the list holds zero to two entries and a lone second
        // condition takes slot 2.
        Estimates = new List<Estimate>();

        // 添加条件集
        LevelEstimateType estimateType = LevelEstimateTypeHelper.TranEstimateType(_spaceCheckData.StarCondition1);
        if (estimateType != LevelEstimateType.LE_UNKOWN)
        {
            Estimate estimateCondition = LevelEstimateCreater.CreateEstimate(estimateType, _spaceCheckData.StarCondition1Par1, _spaceCheckData.StarCondition1Par2);
            if (estimateCondition != null)
                Estimates.Add(estimateCondition);
        }

        estimateType = LevelEstimateTypeHelper.TranEstimateType(_spaceCheckData.StarCondition2);
        if (estimateType != LevelEstimateType.LE_UNKOWN)
        {
            Estimate estimateCondition = LevelEstimateCreater.CreateEstimate(estimateType, _spaceCheckData.StarCondition2Par1, _spaceCheckData.StarCondition2Par2);
            if (estimateCondition != null)
                Estimates.Add(estimateCondition);
        }
    }

    /// <summary>
    /// 开始评级
    /// </summary>
    public static void BeginEstimate()
    {
        // The previous host is destroyed first so that only one instance polls at a time.
        if (SELF != null)
        {
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }

        GameObject go = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(go, "LevelEstimate");
        go.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        SELF = go.AddComponent<LevelEstimateManager>();
        SELF.enabled = true;

        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// 结束评级
    /// </summary>
    public static void EndEstimate()
    {
        if (SELF != null)
        {
            // Disabling first runs OnDisable, which stops the polling coroutine before the object
            // is destroyed.
            SELF.enabled = false;
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }
    }
    #endregion
}
