/*
 * Main-city counterpart of the challenge preload: StartPreLoad clears the shared executor lists,
 * runs only the base preload with the battle flag off, then starts the MainCityPreLoadingExecutor
 * that Init attached. Init must run first on the main thread, because the agent it assigns is used
 * by every start and stop call.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainCityPreLoadingModule : PreLoadingModuleBase
{
    private static MainCityPreLoadingModule _mInstance = null; 
    private static MainCityPreLoadingExecutor mPreLoadingHelperAgent = null;

    public MainCityPreLoadingModule()
    {
    }

    //exec in logic thread
    public override void StartPreLoad(int _spaceID)
    {
        _IsEnterBattleLevel = false;
        
        PreLoadingExecutor.ClearAll();
        
        base.StartPreLoad(_spaceID);
        
        _IsEnterBattleLevel = false;

        mPreLoadingHelperAgent.StartPreLoad();
    }

    public void StartDelayLoading()
    {
        mPreLoadingHelperAgent.StartDelayLoading();
    }
    public void StopDelayLoading()
    {
        mPreLoadingHelperAgent.StopDelayLoading();
    }

    public static void PreLoadIsFinished()
    {
        // After the switch to the main city state, the load window gains 40% of its maximum, for
        // example 40 when MaxProcessPercent is 100.
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.MAINCITYSTATE);

        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.4f);
    }

    public static void DelayLoadIsFinished()
    {
        // Hero data background loading starts before the dynamic scene prefabs.
        HeroEntityRelevantDataCollectManager.StartHeroEntityRelevantDataBackendLoad();
        SceneRenderObjectManager.StartLoadDynamicPrefab();
    }

    public static MainCityPreLoadingModule Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new MainCityPreLoadingModule();
            }
            return _mInstance;
        }
    }

    //execute in main thread
    public void Init()
    {
        if(PreLoadExecutorObject == null)
        {
            PreLoadExecutorObject = new GameObject();
            UnityLayerAndTags.ProcessLogicGameObjectSetting(PreLoadExecutorObject, PreLoadExecutorObjectName);
            PreLoadExecutorObject.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        }

        mPreLoadingHelperAgent = PreLoadExecutorObject.AddComponent<MainCityPreLoadingExecutor>();
    }

}
