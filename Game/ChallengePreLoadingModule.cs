/*
 * Prepares a challenge level: StartPreLoad clears the shared PreLoadingExecutor lists, runs the
 * base preload, fills the skill, buff, attack object, effect, effect sound, window, dynamic UI and
 * drop item lists, then hands off to a ChallengePreLoadingExecutor component. Init must run on the
 * main thread first, because it creates the executor object and assigns the static agent that
 * StartPreLoad and the delay loading calls go through. The static PreLoadIsFinished and
 * DelayLoadIsFinished move the game into challenge mode and start dynamic prefab loading.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChallengePreLoadingModule : PreLoadingModuleBase
{
    private static ChallengePreLoadingModule _mInstance = null;
    private static ChallengePreLoadingExecutor mPreLoadingHelperAgent = null;
	
    public ChallengePreLoadingModule()
	{
	}
	
    //exec in logic thread
    public override void StartPreLoad(int _spaceID)
	{
        // The flag stays true while the base preload and every table calculation below run, and is
        // reset before the executor starts.
        _IsEnterBattleLevel = true;

		// Clearing first keeps lists from an earlier preload out of this one.
		PreLoadingExecutor.ClearAll();
		
		base.StartPreLoad(_spaceID);
		
		//简化通用方法：主城场景， 进入Battle的场景， 传送关卡的初始化关卡三个地方
		//由于PreLoadingExecutor的职责， 留在外面做解析， 在进入实际的执行阶段。
		PreLoadingModuleBase.CalcAllPreLoadSkillTable(PreLoadingExecutor.mPreLoadSkillList, PreLoadingExecutor.mDelayLoadSkillControllerList, PreLoadingExecutor.mPreLoadCharacterList);
		PreLoadingModuleBase.CalcAllPreLoadBuffTable(PreLoadingExecutor.mPreLoadBuffList, PreLoadingExecutor.mDelayLoadBuffControllerList, PreLoadingExecutor.mPreLoadCharacterList);
        PreLoadingModuleBase.CalcAllPreLoadAttackObjectTable(PreLoadingExecutor.mPreLoadAttackObjectList, PreLoadingExecutor.mDelayLoadAttackObjectList, PreLoadingExecutor.mPreLoadCharacterList);

        PreLoadingModuleBase.CalcAllPreLoadEffectTable(PreLoadingExecutor.mPreLoadEffectList, PreLoadingExecutor.mDelayLoadEffectList, PreLoadingExecutor.mPreLoadCharacterList);
        PreLoadingModuleBase.CalcAllPreLoadEffectSoundTable(PreLoadingExecutor.mDelayLoadEffectSoundList, PreLoadingExecutor.mPreLoadCharacterList, _spaceID);
        CalcPreLoadWndTable(PreLoadingExecutor.mPreLoadWndPrefabList);
        PreLoadingModuleBase.CalcPreLoadDynamicUITable(PreLoadingExecutor.mPreLoadUIDynamicPrefabList);
        PreLoadingModuleBase.CalcPreLoadDropItemTable(PreLoadingExecutor.mPreLoadDropItemList);

        _IsEnterBattleLevel = false;

        // Runs only after all lists are filled; it throws a NullReferenceException if Init has not
        // yet assigned the agent.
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

    static readonly string mSelltePrefabName = "P_UIShowBattleResultWnd";
    private static void CalcPreLoadWndTable(List<string> mPreLoadWndPrefabList)
    {
        // Clearing before adding leaves exactly one entry, the battle result window prefab.
        mPreLoadWndPrefabList.Clear();

        mPreLoadWndPrefabList.Add(mSelltePrefabName);
    }

    public static void PreLoadIsFinished()
    {
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
    }

    public static void DelayLoadIsFinished()
    {
        SceneRenderObjectManager.StartLoadDynamicPrefab();
    }

    public static ChallengePreLoadingModule Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ChallengePreLoadingModule();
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
		
		// Each call adds another executor component, and the static agent refers to the one added
		// last.
		mPreLoadingHelperAgent = PreLoadExecutorObject.AddComponent<ChallengePreLoadingExecutor>();
    }
}
