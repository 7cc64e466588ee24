/*
 * Keeps a bounded, persisted set of hero templates, each with its related assets gathered into a
 * pooled HeroEntityRelevantDataCollect, and preloads those assets in the background one per step.
 * StartSystem fills the set from PlayerPrefs or the configured defaults. AddLocalEnterBattleHeros
 * records heroes seen outside battle-space setup, and RefreshLocalEnterBattleHeros folds them in,
 * evicting the entries with the oldest EnterBattleTimeMark once the cap is reached, then saves.
 * StartHeroEntityRelevantDataBackendLoad builds a deduplicated asset queue from the entries and
 * spawns a holder GameObject. Its coroutine creates missing pools and notifies the entries as each
 * asset becomes ready, and Start and Stop both destroy any earlier holder so one coroutine owns
 * the static queues.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 后台资源加载管理
/// </summary>
public class HeroEntityRelevantDataCollectManager : MonoBehaviour
{
    #region 静态数据

    #region 管理
    /// <summary>
    /// Maps a hero template id to its collected data. Entries are checked against
    /// MaxHeroEntityRelevantDataSize as they are added, and its keys are what Save writes.
    /// </summary>
    private static Dictionary<int, HeroEntityRelevantDataCollect> HeroEntityRelevantDataCollectDict = new Dictionary<int, HeroEntityRelevantDataCollect>();

    /// <summary>
    /// Hero templates recorded since the last refresh, each at most once;
    /// RefreshLocalEnterBattleHeros consumes and clears them.
    /// </summary>
    private static List<uint> LocalEnterBattleHeros = new List<uint>();

    private static readonly string LocalHeroEntityRelevantDataSaveKey = "__LocalHeroEntityRelevantDataSaveKey20170225__";

    /// <summary>
    /// Written before and after every saved id, e.g. templates 101 and 202 are stored as
    /// "#101#202#".
    /// </summary>
    private static readonly char HeroSaveInfoSplitKey = '#';

    #endregion

    #region 处理管线
    /// <summary>
    /// 系统实例
    /// </summary>
    private static HeroEntityRelevantDataCollectManager SELF = null;

    /// <summary>
    /// 队列式处理
    /// </summary>
    private static List<HeroEntityRelevantDataUnit> BackendLoadAssetQueue = new List<HeroEntityRelevantDataUnit>();


    /// <summary>
    /// Entries that contributed at least one asset to the current queue; each is told about every
    /// asset the coroutine makes ready.
    /// </summary>
    private static List<HeroEntityRelevantDataCollect> BackendLoadAssetReadyEventQuene = new List<HeroEntityRelevantDataCollect>();


    /// <summary>
    /// Per resource type, the asset names whose pools are locked once the main queue drains; the
    /// inner dictionary maps a name to itself and serves as a set.
    /// </summary>
    private static Dictionary<ResType, Dictionary<string, string>> BackendLoadLockedPoolTypeAssetQueue = new Dictionary<ResType, Dictionary<string, string>>();
    #endregion

    #endregion

    #region 外框

    /// <summary>
    /// Adds at most MaxHeroEntityRelevantDataSize templates from the front of the loaded list,
    /// without locking their assets; the second check covers a cap configured as zero or less.
    /// </summary>
    public static void StartSystem()
    {
        List<int> HeroTemplates = LoadHeroInfo();

        if (HeroTemplates.Count == 0)
        {
            return;
        }

        int NumberOfEffectiveTask = Mathf.Min(HeroTemplates.Count, MaxHeroEntityRelevantDataSize);

        if (NumberOfEffectiveTask <= 0)
        {
            return;
        }

        for (int i = 0; i < NumberOfEffectiveTask; i++)
        {
            AddHeroEntityRelevantAsset(HeroTemplates[i], false);
        }
    }

    /// <summary>
    /// Stops the background load before clearing the entries, so the coroutine and queues no longer
    /// refer to them, then rebuilds from the saved list.
    /// </summary>
    public static void ReStartSystem()
    {
        StopHeroEntityRelevantDataBackendLoad();

        HeroEntityRelevantDataCollectDict.Clear();

        StartSystem();
    }

    /// <summary>
    /// Drops duplicates and refreshes the time mark of heroes already held. If none are new, the
    /// set is only re-marked and saved.
    /// </summary>
    public static void RefreshLocalEnterBattleHeros()
    {
        if (LocalEnterBattleHeros.Count == 0)
        {
            return;
        }

        Dictionary<uint, uint> TempLocalEnterBattleHeros = new Dictionary<uint, uint>();

        for (int i = 0; i < LocalEnterBattleHeros.Count; i++)
        {
            if (TempLocalEnterBattleHeros.ContainsKey(LocalEnterBattleHeros[i]))
            {
                continue;
            }

            TempLocalEnterBattleHeros.Add(LocalEnterBattleHeros[i], LocalEnterBattleHeros[i]);
        }

        foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> keyValue in HeroEntityRelevantDataCollectDict)
        {
            HeroEntityRelevantDataCollect Temp = keyValue.Value;

            // A hero already held is refreshed rather than added; its new time mark also makes it
            // the least likely eviction target below.
            if (TempLocalEnterBattleHeros.ContainsKey(Temp.EntityTemplate))
            {
                TempLocalEnterBattleHeros.Remove(Temp.EntityTemplate);

                Temp.EnterBattleTimeMark = TimeMark;
            }
        }

        if (TempLocalEnterBattleHeros.Count == 0)
        {
            MarkAllHeroEntityRelevantAssets();

            Save();

            CleanLocalEnterBattleHeros();

            return;
        }

        // Number of entries to evict so new plus existing fits the cap, e.g. cap 5 with 5 held and
        // 2 new gives 2 evictions.
        int NumberOfECleaned = TempLocalEnterBattleHeros.Count + HeroEntityRelevantDataCollectDict.Count - MaxHeroEntityRelevantDataSize;

        if (NumberOfECleaned > 0)
        {
            for (int i = 0; i < NumberOfECleaned; i++)
            {
                int TargetEntityTemplate = QueryObsoleteEntity();

                // Zero is returned when the set is empty, so that iteration evicts nothing.
                if (TargetEntityTemplate == 0)
                {
                    continue;
                }

                ObsoleteHeroEntityRelevantData(TargetEntityTemplate);
            }
        }

        foreach (KeyValuePair<uint, uint> keyValue in TempLocalEnterBattleHeros)
        {
            // New heroes are added with true for _lockAsset, whereas StartSystem passes false.
            AddHeroEntityRelevantAsset((int)keyValue.Key, true);
        }

        // Marking and saving run after both eviction and addition, so the stored list matches the
        // final set.
        MarkAllHeroEntityRelevantAssets();

        Save();

        CleanLocalEnterBattleHeros();
    }

    public static void MarkAllHeroEntityRelevantAssets()
    {
        if (HeroEntityRelevantDataCollectDict.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> keyValue in HeroEntityRelevantDataCollectDict)
        {
            keyValue.Value.MarkEntityRelevantAssets();
        }
    }

    #endregion

    #region 动态行为管理

    /// <summary>
    /// Skips templates already held or rejected by cCharacterManager. The time mark is set before
    /// building, so the new entry counts as the most recent for eviction.
    /// </summary>
    private static void AddHeroEntityRelevantAsset(int _entityTemplate, bool _lockAsset)
    {
        if (HeroEntityRelevantDataCollectDict.ContainsKey(_entityTemplate))
        {
            return;
        }

        if (!cCharacterManager.Instance.ValidTemplate((uint)_entityTemplate))
        {
            return;
        }

        HeroEntityRelevantDataCollect TargetHeroEntityRelevant = HeroEntityRelevantDataCollect.GetInstance();

        TargetHeroEntityRelevant.EntityTemplate = (uint)_entityTemplate;

        TargetHeroEntityRelevant.EnterBattleTimeMark = TimeMark;

        TargetHeroEntityRelevant.BuildEntityRelevantAsset(_lockAsset);

        HeroEntityRelevantDataCollectDict.Add(_entityTemplate, TargetHeroEntityRelevant);
    }

    /// <summary>
    /// The entry leaves the dictionary before its assets are released and it returns to the object
    /// pool, so the recycled object is no longer reachable through the set.
    /// </summary>
    private static void ObsoleteHeroEntityRelevantData(int _entityTemplate)
    {
        if (HeroEntityRelevantDataCollectDict.ContainsKey(_entityTemplate))
        {
            HeroEntityRelevantDataCollect TargetHeroEntityRelevant = HeroEntityRelevantDataCollectDict[_entityTemplate];

            HeroEntityRelevantDataCollectDict.Remove(_entityTemplate);

            TargetHeroEntityRelevant.ReleaseEntityRelevantAsset();

            HeroEntityRelevantDataCollect.Discard(TargetHeroEntityRelevant);
        }
    }

    /// <summary>
    /// Returns the key whose EnterBattleTimeMark lies furthest in the past, or 0 when nothing is
    /// held. Starting from float.MinValue ensures the first entry is taken even when its elapsed
    /// time is zero.
    /// </summary>
    private static int QueryObsoleteEntity()
    {
        if (HeroEntityRelevantDataCollectDict.Count == 0)
        {
            return 0;
        }

        float CurTimeMark = TimeMark;

        float MaxMarkLenght = float.MinValue;

        int TargetEntityTemplate = 0;

        foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> keyValue in HeroEntityRelevantDataCollectDict)
        {
            HeroEntityRelevantDataCollect Temp = keyValue.Value;

            float TempLenght = CurTimeMark - Temp.EnterBattleTimeMark;

            if (TempLenght > MaxMarkLenght)
            {
                TargetEntityTemplate = keyValue.Key;

                MaxMarkLenght = TempLenght;
            }
        }

        return TargetEntityTemplate;
    }

    public static void AddLocalEnterBattleHeros(uint _heroTemplate)
    {
        if (GameWorld.Instance.IsInitBattleSpace())
        {
            return;
        }

        if (LocalEnterBattleHeros.Contains(_heroTemplate))
        {
            return;
        }

        LocalEnterBattleHeros.Add(_heroTemplate);
    }

    public static void CleanLocalEnterBattleHeros()
    {
        if (LocalEnterBattleHeros.Count > 0)
        {
            LocalEnterBattleHeros.Clear();
        }
    }

    #endregion

    #region 配置
    /// <summary>
    /// Cap chosen by RenderQualityManager's memory level; any unlisted level falls back to the
    /// low-memory value.
    /// </summary>
    public static int MaxHeroEntityRelevantDataSize
    {
        get
        {
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.LOW:
                    return ConstValue.HeroDataPoolMaxSizeMemoryLow.Value;

                case RenderQualityManager.MemeoryLevel.MIDDLE:
                    return ConstValue.HeroDataPoolMaxSizeMemoryMiddle.Value;

                case RenderQualityManager.MemeoryLevel.HIGH:
                    return ConstValue.HeroDataPoolMaxSizeMemoryHigh.Value;
            }

            return ConstValue.HeroDataPoolMaxSizeMemoryLow.Value;
        }
    }

    /// <summary>
    /// Real time since startup, so marks are unaffected by Time.timeScale.
    /// </summary>
    public static float TimeMark
    {
        get
        {
            return Time.realtimeSinceStartup;
        }
    }
    #endregion

    #region 存储
    /// <summary>
    /// An empty set writes nothing, leaving the previously stored list in place.
    /// </summary>
    static private void Save()
    {
        if (HeroEntityRelevantDataCollectDict.Count > 0)
        {
            List<int> TempHeroEntityRelevantDataCollectDict = new List<int>();

            foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> keyValue in HeroEntityRelevantDataCollectDict)
            {
                TempHeroEntityRelevantDataCollectDict.Add(keyValue.Key);
            }

            SaveHeroInfo(TempHeroEntityRelevantDataCollectDict);
        }
    }

    /// <summary>
    /// Null or empty input leaves PlayerPrefs untouched; otherwise [7, 42] becomes "#7#42#".
    /// </summary>
    static private void SaveHeroInfo(List<int> _heros)
    {
        if (_heros == null)
        {
            return;
        }

        if (_heros.Count == 0)
        {
            return;
        }

        string result = string.Empty;

        foreach (int template in _heros)
        {
            result += HeroSaveInfoSplitKey + template.ToString();
        }

        result += HeroSaveInfoSplitKey;

        PlayerPrefs.SetString(LocalHeroEntityRelevantDataSaveKey, result);
    }

    /// <summary>
    /// Falls back to the configured defaults when the key is missing or holds an empty string, and
    /// writes them back at once. Defaults are not checked against cCharacterManager here;
    /// AddHeroEntityRelevantAsset does that later.
    /// </summary>
    static private List<int> LoadHeroInfo()
    {
        List<int> HeroInfo = new List<int>();

        if (PlayerPrefs.HasKey(LocalHeroEntityRelevantDataSaveKey))
        {
            string LocalInfo = PlayerPrefs.GetString(LocalHeroEntityRelevantDataSaveKey);

            if (string.IsNullOrEmpty(LocalInfo))
            {
                for (int i = 0; i < ConstValue.HeroDataDefaultBackendLoadHeros.Value.Count; i++)
                {
                    HeroInfo.Add(ConstValue.HeroDataDefaultBackendLoadHeros.Value[i]);
                }

                SaveHeroInfo(HeroInfo);
            }
            else
            {
                // Splitting "#7#42#" yields empty strings at both ends, which the check below
                // skips.
                string[] Templates = LocalInfo.Split(HeroSaveInfoSplitKey);

                foreach (string Template in Templates)
                {
                    if (string.IsNullOrEmpty(Template))
                    {
                        continue;
                    }

                    int Result = 0;

                    // Drops entries that are not integers, not positive or not valid templates,
                    // e.g. "#7#x#-3#42#" gives [7, 42] when both are valid.
                    if (int.TryParse(Template, out Result))
                    {
                        if (Result <= 0)
                        {
                            continue;
                        }

                        if (!cCharacterManager.Instance.ValidTemplate((uint)Result))
                        {
                            continue;
                        }

                        HeroInfo.Add(Result);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < ConstValue.HeroDataDefaultBackendLoadHeros.Value.Count; i++)
            {
                HeroInfo.Add(ConstValue.HeroDataDefaultBackendLoadHeros.Value[i]);
            }

            SaveHeroInfo(HeroInfo);
        }

        return HeroInfo;
    }
    #endregion

    #region 配置
    /// <summary>
    /// Seconds between coroutine steps: short at login, longer in the main city and longest
    /// elsewhere. The coroutine reads it once when it starts, so a later state change does not
    /// alter a running load.
    /// </summary>
    public static float BackendLoadIdleStepTimeLenght
    {
        get
        {
            switch (cGameChiefDispatcher.State)
            {
                case cGameChiefDispatcher.MainState.LOGINSTATE:
                    return 0.15f;

                case cGameChiefDispatcher.MainState.MAINCITYSTATE:
                    return 0.5f;
            }

            return 5.0f;
        }
    }
    #endregion

    #region 队列式处理流程
    /// <summary>
    /// 启动后台加载流程
    /// </summary>
    public static void StartHeroEntityRelevantDataBackendLoad()
    {
        // An earlier holder is torn down first, so only one coroutine works on the shared static
        // queues.
        if (SELF != null)
        {
            SELF.enabled = false;

            Destroy(SELF.gameObject);

            SELF = null;
        }

        // No holder is created when there is nothing to load.
        if (!BuildBackendLoadAssetQueue())
        {
            return;
        }

        GameObject holder = new GameObject();

        UnityLayerAndTags.ProcessLogicGameObjectSetting(holder, "HeroEntityRelevantDataBackendLoad");

        holder.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;

        // Adding the enabled component to an active holder triggers OnEnable, which starts the
        // coroutine; the check below covers a holder that is not active.
        SELF = holder.AddComponent<HeroEntityRelevantDataCollectManager>();

        SELF.enabled = true;

        if (!holder.activeSelf)
        {
            holder.SetActive(true);
        }
    }

    /// <summary>
    /// 停止后台加载流程
    /// </summary>
    public static void StopHeroEntityRelevantDataBackendLoad()
    {
        SanBoxCameraAgent.TurnOffSanBoxCamera();

        CleanBackendLoadAssetQueue();


        if (SELF != null)
        {
            // Disabling first stops the coroutine through OnDisable right away, since Destroy only
            // takes effect at the end of the frame.
            SELF.enabled = false;

            Destroy(SELF.gameObject);

            SELF = null;
        }
    }
    /// <summary>
    /// 流程控制开始
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(HeroEntityRelevantDataBackendLoadProcess());
    }

    /// <summary>
    /// 流程控制取消
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// 创建后台加载队列
    /// </summary>
    private static bool BuildBackendLoadAssetQueue()
    {
        // Starts from empty queues, so the assets of every held entry are gathered afresh.
        CleanBackendLoadAssetQueue();

        if (HeroEntityRelevantDataCollectDict.Count > 0)
        {
            Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>> TempQuene = new Dictionary<ResType, Dictionary<string, HeroEntityRelevantDataUnit>>();

            foreach (KeyValuePair<int, HeroEntityRelevantDataCollect> keyValue in HeroEntityRelevantDataCollectDict)
            {
                HeroEntityRelevantDataCollect HeroEntityRelevantData = keyValue.Value;

                List<HeroEntityRelevantDataUnit> HeroEntityRelevantDataUnits = HeroEntityRelevantData.GetBackendLoadAssets();

                if (HeroEntityRelevantDataUnits == null)
                {
                    continue;
                }

                if (HeroEntityRelevantDataUnits.Count == 0)
                {
                    continue;
                }

                // Only entries that contribute assets are registered for ready notifications.
                BackendLoadAssetReadyEventQuene.Add(HeroEntityRelevantData);

                for (int i = 0; i < HeroEntityRelevantDataUnits.Count; i++)
                {
                    HeroEntityRelevantDataUnit TempUnit = HeroEntityRelevantDataUnits[i];

                    if (TempQuene.ContainsKey(TempUnit.AssetType))
                    {
                        Dictionary<string, HeroEntityRelevantDataUnit> TempQueneByResType = TempQuene[TempUnit.AssetType];

                        // The first unit seen for a type and name wins, so an asset shared by
                        // several heroes is queued once.
                        if (!TempQueneByResType.ContainsKey(TempUnit.AssetName))
                        {
                            TempQueneByResType.Add(TempUnit.AssetName, TempUnit);
                        }
                    }
                    else
                    {
                        Dictionary<string, HeroEntityRelevantDataUnit> TempQueneByResType = new Dictionary<string, HeroEntityRelevantDataUnit>();

                        TempQueneByResType.Add(TempUnit.AssetName, TempUnit);

                        TempQuene.Add(TempUnit.AssetType, TempQueneByResType);
                    }
                }
            }

            if (TempQuene.Count > 0)
            {
                foreach (KeyValuePair<ResType, Dictionary<string, HeroEntityRelevantDataUnit>> keyValue in TempQuene)
                {
                    Dictionary<string, HeroEntityRelevantDataUnit> AssetsByType = keyValue.Value;

                    foreach (KeyValuePair<string, HeroEntityRelevantDataUnit> keyValue2 in AssetsByType)
                    {
                        BackendLoadAssetQueue.Add(keyValue2.Value);
                    }
                }
            }
        }

        // The load is worth starting if there are both assets and entries to notify, or if pools
        // wait to be locked.
        return (((BackendLoadAssetQueue.Count > 0) && (BackendLoadAssetReadyEventQuene.Count > 0)) || 
                (BackendLoadLockedPoolTypeAssetQueue.Count > 0));
    }

    private static void AddBackendLoadLockedPoolTypeAsset(ResType _Type, string _AssetName)
    {
        if (BackendLoadLockedPoolTypeAssetQueue.ContainsKey(_Type))
        {
            Dictionary<string, string> AssetsByType = BackendLoadLockedPoolTypeAssetQueue[_Type];

            if (AssetsByType.ContainsKey(_AssetName))
            {
                return;
            }

            AssetsByType.Add(_AssetName, _AssetName);
        }
        else
        {
            Dictionary<string, string> TempQueneByResType = new Dictionary<string, string>();

            TempQueneByResType.Add(_AssetName, _AssetName);

            BackendLoadLockedPoolTypeAssetQueue.Add(_Type, TempQueneByResType);
        }
    }

    /// <summary>
    /// 清理加载队列
    /// </summary>
    private static void CleanBackendLoadAssetQueue()
    {
        BackendLoadAssetQueue.Clear();

        BackendLoadAssetReadyEventQuene.Clear();

        BackendLoadLockedPoolTypeAssetQueue.Clear();
    }

    /// <summary>
    /// Every registered entry receives every ready asset, not only its own.
    /// </summary>
    private static void EntityRelevantAssetReadyEvent(ResType _assetType, string _assetName)
    {
        if (BackendLoadAssetReadyEventQuene.Count == 0)
        {
            return;
        }

        for (int i = 0; i < BackendLoadAssetReadyEventQuene.Count; i++)
        {
            BackendLoadAssetReadyEventQuene[i].EntityRelevantAssetReadyEvent(_assetType, _assetName);
        }
    }

    /// <summary>
    /// 后台加载流程
    /// </summary>
    private System.Collections.IEnumerator HeroEntityRelevantDataBackendLoadProcess()
    {
        WaitForSeconds WaitTime = new WaitForSeconds(BackendLoadIdleStepTimeLenght);

        while (true)
        {
            yield return WaitTime;

            // While GameObjectPoolManager.CoroutinePools returns true, the step is skipped and the
            // queue waits.
            bool NeedCoroutine = GameObjectPoolManager.Instance.CoroutinePools();

            if (NeedCoroutine)
            {
                continue;
            }

            // One asset per step, so n queued assets take at least n waits, e.g. 4 assets in the
            // main city take at least 2 seconds.
            if (BackendLoadAssetQueue.Count > 0)
            {
                HeroEntityRelevantDataUnit Temp = BackendLoadAssetQueue[0];

                // Loading and notifying are skipped when the prefab is a local resource or its
                // pool already exists, but the unit is still removed below.
                if ((Temp != null) && (!GameObjectPoolManager.Instance.IsPrefabsInLocalResource(Temp.AssetName)) && (!GameObjectPoolManager.Instance.VerifyPool(Temp.AssetName, Temp.AssetType)))
                {
                    GameObject TargetPrefab = Temp.AssetType.LoadFromAssetBundle<GameObject>(Temp.AssetName);

                    GameObjectPoolManager.Instance.CreatePoolByPrefab(TargetPrefab, Temp.AssetName, Temp.AssetType, 0, 1, false);

                    EntityRelevantAssetReadyEvent(Temp.AssetType, Temp.AssetName);
                }

                BackendLoadAssetQueue.RemoveAt(0);
            }
            else if (BackendLoadLockedPoolTypeAssetQueue.Count > 0)
            {
                foreach (KeyValuePair<ResType, Dictionary<string, string>> keyValue in BackendLoadLockedPoolTypeAssetQueue)
                {
                    Dictionary<string, string> AssetsByType = keyValue.Value;

                    foreach (KeyValuePair<string, string> keyValue2 in AssetsByType)
                    {
                        GameObjectPoolManager.Instance.LockPool(keyValue2.Value, keyValue.Key);
                    }
                }

                // After the locks are applied, the queues are cleared and the holder destroys
                // itself, which ends this coroutine through OnDisable.
                CleanBackendLoadAssetQueue();

                StopHeroEntityRelevantDataBackendLoad();
            }
            else
            {
                // Nothing is left to do, so the coroutine ends; the holder stays until the next
                // stop or start.
                break;
            }
        }
    }
    #endregion
}
