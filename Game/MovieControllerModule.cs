using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using HayUtil;


/// <summary>
/// Module:电影播放管理器
/// 
/// 
/// 必备播放剧情---Controller的组成
/// ---栈底部 
/// 1、OnDiscardEvent sendeventToLevelLogicFSM
/// 2、StartScence   clear mCurrent fsm Controller
/// 3、
/// 4、OnDiscardEvent sendeventToLevelLogicFSM
/// 5、切入下一个场景或者卸载场景
/// 6、有剧情播放FSM  load mCurrent fsm Controller
/// 7、切入下一个场景或者卸载场景
/// 8、进入继续游戏FSM
/// ---栈顶部
/// 
/// 
/// 
/// 类似剧情播放场景：引导、开场剧情动画
/// </summary>
public class MovieControllerModule : iMemoryEventInterface
{
    #region 内部变量
    /// <summary>
    /// 
    /// 当前活动的 动画控制器对象
    /// 
    /// 目的是代理控制器对动画对象的访问
    /// 
    /// </summary>
    static GameObject mMovieController = null;
    static PlayMakerFSM[] mActivedFsmControllers = null;

    static GameObject _movieControllerRoot = null;
    static MovieControllerModule _mInstance = null;

    static Dictionary<GameObject, GameObject> mMovieBindDummyGameObjectDict = new Dictionary<GameObject, GameObject>();
    static Dictionary<string, MovieResDepDesc> MovieResDependDescDict = null;
    public static MovieResDepDesc[] ResDependDesc = null;
	#endregion

	#region 公开属性
    	#region Path of GuideMachine/***GuideMachineGroup

        /// <summary>
        /// 当前的Movie对象
        /// </summary>
    public static GameObject Movie { get { return mMovieController; } }
    public static PlayMakerFSM[] Controllers { get { return mActivedFsmControllers; } }
    public static string MovieName { get { return mMovieController == null ? "*NaN*" : mMovieController.name; } }
    #endregion
    #endregion

    #region 基础方法
    public static void LoadMovieController(string _controllerName)
    {
        
        if (mMovieController != null)
        {
            GameObject.Destroy(mMovieController);
            mMovieController = null;
        }

        mActivedFsmControllers = null;

        if (string.IsNullOrEmpty(_controllerName))
            return;
        mMovieController = ResourceMoudle.LoadGameObject(_controllerName, ResType.T_Inner_MovieController);
        if (null == mMovieController)
        {
            return;
        }
        AllWndInstance.Instance.CoverInstance.Black();
        mMovieController.SetActive(true);

        PlayMakerFSM[] _FSMControllers = mMovieController.GetComponents<PlayMakerFSM>();
        if (_FSMControllers != null && _FSMControllers.Length > 0)
        {
            mActivedFsmControllers = _FSMControllers;
        }

        if (mActivedFsmControllers == null) return;

        MovieControllerModule.SendMovieFsmEvent(FSM_MovieController_Event_Name.MovieEvent_MovieStart);
        if (DamageTextWnd.mWndRoot != null)
        {
            DamageTextWnd.Instance.RealeaseLabel();
            DamageTextWnd.mWndRoot.SetActive(false);
        }
    }

    public static void UnloadMovieController()
    {
       

        if (mMovieController != null)
        {
            GameObject.Destroy(mMovieController);
            mMovieController = null;
        }
        mActivedFsmControllers = null;
        DestoryAllDummyObject();

        if (DamageTextWnd.mWndRoot != null)
        {
            DamageTextWnd.mWndRoot.SetActive(true);
            DamageTextWnd.Instance.RealeaseLabel();
        }
    }

    /// <summary>
    /// 动画跳过
    /// </summary>
    public static void MovieSkipEvent()
    {
        MovieControllerModule.SendMovieFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_ManualSkipMovie);
    }


    public static void MovieDialogsFinishedEvent()
    {
        MovieControllerModule.SendMovieFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MovieDialogIsFinished);
    }

    /// <summary>
    /// 动画播放完成
    /// </summary>
    public static void MovieIsEnd()
    {
        if (null != mMovieController)
        {
            mMovieController.SetActive(false);
            QuestManager.Instance.EndMission();
            QuestManager.Instance.Complete();
            QuestManager.Instance.Commit();
            if (UIDataMgr.Ins.TaskBusinessData.CurrentTask != null && UIDataMgr.Ins.TaskBusinessData.CurrentTask.Condition.ToLower() == "talk")
            {
                PlayerClientCellInvoker.FinishMovie(Player.LocalPlayer, Convert.ToUInt32(UIDataMgr.Ins.TaskBusinessData.CurrentTask.Param2));
            }
        }
        DestoryAllDummyObject();
        LevelMainLogicModule.MoiveIsFinished();

        if (DamageTextWnd.mWndRoot != null)
        {
            DamageTextWnd.mWndRoot.SetActive(true);
            DamageTextWnd.Instance.RealeaseLabel();
        }
    }
	#endregion

	#region 单例
	public void Init()
	{
		InitFsmGlobal();
	}
	private static void InitFsmGlobal()
	{
	}

	public static GameObject Root
	{
		get
		{
			return _movieControllerRoot;
		}
	}

	public static MovieControllerModule Instance
	{
		get
		{
			if (_mInstance == null)
			{
				_mInstance = new MovieControllerModule();

				_mInstance.RegisterListenMemoryEvent();

			}
			return _mInstance;
		}
	}
	#endregion

	#region 公开事件

	/// <summary>
	/// 公开剧情事件，调用剧情Movie的FMS参数
	/// </summary>
    public static void SetMovieFsmParameter(string _FsmParaName, int _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, float _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, bool _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, string _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Vector2 _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Vector3 _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Color _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Quaternion _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, GameObject _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Material _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Texture _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, Rect _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

    public static void SetMovieFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
    {
        if (null != mActivedFsmControllers)
        {
            for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
            {
                PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
            }
        }
    }

	/// <summary>
	/// 公开剧情事件，调用剧情Movie的FMS事件状态
	/// </summary>
	/// <param name="_eventName"></param>
	public static void SendMovieFsmEvent(string _eventName)
	{
		if (null != mActivedFsmControllers)
		{
			for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
			{
                PMHelper.SendEvent(mActivedFsmControllers[cursor], _eventName);
			}
		}
	}
	#endregion

    #region 特殊方法给剧情模块专用在FSM中设置剧情Controller的参数

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, int _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, float _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, bool _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, string _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Vector2 _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Vector3 _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Color _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Quaternion _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, GameObject _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Material _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Texture _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, Rect _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    public static void SetMovieFsmParameterOther(MonoBehaviour _Caller, string _FsmParaName, UnityEngine.Object _Paramter)
    {

        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SetFsmParamter(mActivedFsmControllers[cursor], _FsmParaName, _Paramter);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 公开剧情事件，调用剧情Movie的FMS事件状态/继续发送通知自己Controller以外其它fsm的通知
    /// </summary>
    /// <param name="_eventName"></param>
    public static void SendMovieFsmEventOther(MonoBehaviour _Caller, string _eventName)
    {
        if (_Caller is PlayMakerFSM)
        {
            if (null != mActivedFsmControllers)
            {
                for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
                {
                    if (_Caller != mActivedFsmControllers[cursor])//过滤自己，过滤掉自己
                    {
                        PMHelper.SendEvent(mActivedFsmControllers[cursor], _eventName);
                    }
                }
            }
        }

    }

#endregion 

	#region 剧情中出现的对象都是dummy对象特殊内部方法
    public static void DestoryAllDummyObject()
	{
		if (mMovieBindDummyGameObjectDict.Count > 0)
		{
            foreach (KeyValuePair<GameObject, GameObject> item in mMovieBindDummyGameObjectDict)
			{
                if (item.Key != null)
				{
                    DummyGameObjectPoolManager.Instance.Discard(item.Key);
				}
			}
			mMovieBindDummyGameObjectDict.Clear();
		}
	}

	public static void DelayDestroyMovieDummyObjectHandler(float time, BaseEventObject _discardEvent)
	{
        if (_discardEvent == null)//事件参数有问题
		{
			return;
		}

        DummyDiscardEventObject tempDiscardEvent = _discardEvent as DummyDiscardEventObject;
        if (tempDiscardEvent == null)
		{
			return;
		}

        if (tempDiscardEvent.DiscardObject != null)
		{
            DummyGameObjectPoolManager.Instance.Discard(tempDiscardEvent.DiscardObject);
        	tempDiscardEvent.DiscardObject = null;
		}

	}

	/// <summary>
	/// 通过电影系统（FSM）加载指定名称的特效（特效均在Game内部释放的资源配置中）
	/// </summary>
	/// <param name="_effectObjectPrefabName"></param>
	/// <returns></returns>
    public static GameObject CreateMovieEffectObject(string _effectObjectPrefabName)
    {
        if (string.IsNullOrEmpty(_effectObjectPrefabName))
        {
            return null;
        }

        _effectObjectPrefabName = DynamicEffectManager.EffectAdaptiveMainName(_effectObjectPrefabName, ResType.T_SkillEffect);

        GameObject effectObject = DummyGameObjectPoolManager.Instance.GetObject(_effectObjectPrefabName, ResType.T_SkillEffect);
        if (effectObject == null)
        {
            return null;
        }

        if (mMovieBindDummyGameObjectDict.ContainsKey(effectObject))
        {
            return effectObject;
        }

        mMovieBindDummyGameObjectDict.Add(effectObject, effectObject);

        SetDummyLayer(effectObject);

        return effectObject;
    }

    public static bool DestroyMovieEffectObject(GameObject _effectObject, float _delayTime)
    {
        if (_effectObject == null)
        {
            return false;
        }

        if (!mMovieBindDummyGameObjectDict.ContainsKey(_effectObject))
        {
            //对象不存在
            return false;
        }

        mMovieBindDummyGameObjectDict.Remove(_effectObject);

        if (_delayTime > 0f)
        {
            TimeDispatcher.Timer(DelayDestroyMovieDummyObjectHandler, new DummyDiscardEventObject { DiscardObject = _effectObject }, _delayTime, false);
        }
        else
        {
            DummyGameObjectPoolManager.Instance.Discard(_effectObject);
        }
        return true;

    }

	/// <summary>
	/// 创建电影系统（FSM）加载指定名称的角色（角色均在Game内部释放的资源配置中,使用电影角色Prefab资源）
	/// </summary>
	/// <param name="_characterName"></param>
	/// <returns></returns>
    public static GameObject CreateMovieDummyCharacterSpecialMovieModel(string _characterName)
    {
        if (string.IsNullOrEmpty(_characterName))
        {
            return null;
        }

        _characterName = HitedColorEffectManager.EntityModelAdaptiveMainName(_characterName, ResType.T_MovieModel);

        GameObject dummyCharacter = DummyGameObjectPoolManager.Instance.GetObject(_characterName, ResType.T_MovieModel);
        if (dummyCharacter == null)
        {
            return null;
        }

        if (mMovieBindDummyGameObjectDict.ContainsKey(dummyCharacter))
        {
            return dummyCharacter;
        }

        if (dummyCharacter != null)
        {
            Animator tempAnimator = dummyCharacter.GetComponent<Animator>();
            if (tempAnimator != null)
            {
                tempAnimator.speed = 1f;
            }

            if (_characterName.Contains("New"))
            {
                dummyCharacter.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }

        SetDummyLayer(dummyCharacter);

        mMovieBindDummyGameObjectDict.Add(dummyCharacter, dummyCharacter);

        return dummyCharacter;
    }

	/// <summary>
	/// 创建电影系统（FSM）加载指定名称的角色（角色均在Game内部释放的资源配置中）
	/// </summary>
	/// <param name="_characterName"></param>
	/// <returns></returns>
    public static GameObject CreateMovieDummyCharacter(string _characterName, bool _useMovieModel)
    {
        if (string.IsNullOrEmpty(_characterName))
        {
            return null;
        }

        ResType tempResType = _useMovieModel ? ResType.T_MovieModel : ResType.T_NPC;

        _characterName = HitedColorEffectManager.EntityModelAdaptiveMainName(_characterName, tempResType);

        GameObject dummyCharacter = DummyGameObjectPoolManager.Instance.GetObject(_characterName, tempResType);
        if (dummyCharacter == null)
        {
            return null;
        }

        if (mMovieBindDummyGameObjectDict.ContainsKey(dummyCharacter))
        {
            return dummyCharacter;
        }

        if (dummyCharacter != null)
        {
            if (!_useMovieModel)
            {
                AnimationEventReciverInterface tempEventReceiver = dummyCharacter.GetComponent<AnimationEventReciverInterface>();
                if (tempEventReceiver != null)
                {
                    tempEventReceiver.enabled = false;
                }
            }

            Animator tempAnimator = dummyCharacter.GetComponent<Animator>();
            if (tempAnimator != null)
            {
                tempAnimator.speed = 1f;
            }

            if (_characterName.Contains("New"))
            {
                dummyCharacter.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }

        SetDummyLayer(dummyCharacter);

        mMovieBindDummyGameObjectDict.Add(dummyCharacter, dummyCharacter);

        return dummyCharacter;
    }

    public static bool DestroyMovieDummyCharacter(GameObject _effectObject, float _delayTime)
    {
        if (_effectObject == null)
        {
            return false;
        }

        if (!mMovieBindDummyGameObjectDict.ContainsKey(_effectObject))
        {
            //对象不存在
            return false;
        }

        mMovieBindDummyGameObjectDict.Remove(_effectObject);

        if (_delayTime > 0f)
        {
            TimeDispatcher.Timer(DelayDestroyMovieDummyObjectHandler, new DummyDiscardEventObject { DiscardObject = _effectObject }, _delayTime, false);
        }
        else
        {
            DummyGameObjectPoolManager.Instance.Discard(_effectObject);
        }
        return true;

    }

	/// <summary>
	/// 加载影片资源分析表
	/// </summary>
	/// <param name="_movieName"></param>
	/// <returns></returns>
    public static MovieResDepDesc GetMovieResDependDesc(string _movieName)
    {
        if (string.IsNullOrEmpty(_movieName))
        {
            return null;
        }

        if (_movieName.Contains("#NaN#"))
        {
            return null;
        }

        if (MovieResDependDescDict == null)
        {
            MovieResDependDescDict = new Dictionary<string, MovieResDepDesc>();

            if (ResDependDesc != null && ResDependDesc.Length > 0)
            {

                for (int cursor = 0; cursor < ResDependDesc.Length; ++cursor)
                {
                    if (MovieResDependDescDict.ContainsKey(ResDependDesc[cursor].MovieName))
                    {
                        HayUtil.Debug.LogError("[严重错误,发现<MOVIE预加载配置表>存在重复SpaceID]" +
                            "[SpaceID : " + ResDependDesc[cursor].MovieName + " ]");
                    }
                    else
                    {
                        MovieResDependDescDict.Add(ResDependDesc[cursor].MovieName, ResDependDesc[cursor]);
                    }
                }
            }
        }

        if (MovieResDependDescDict.ContainsKey(_movieName))
        {
            return MovieResDependDescDict[_movieName];
        }

        return null;
    }

	/// <summary>
	/// 是否当前的影片控制器
	/// </summary>
	/// <param name="_fsmHost"></param>
	/// <returns></returns>
    public static bool IsMovieController(GameObject _fsmHost)
    {
        if (_fsmHost == null)
        {
            return false;
        }

        return _fsmHost == MovieControllerModule.mMovieController;
    }

	/// <summary>
	/// 设置<DummyGameObject/>的图层
	/// </summary>
	/// <param name="_root"></param>
    public static void SetDummyLayer(GameObject _root)
    {
        if (_root == null)
        {
            return;
        }

        _root.layer = UnityLayerAndTags.mUnityLayer_Dummy_LayerIndex;

        if (_root.transform.childCount > 0)
        {
            for (int cursor = 0; cursor < _root.transform.childCount; ++cursor)
            {
                SetDummyLayer(_root.transform.GetChild(cursor).gameObject);
            }
        }
    }

	/// <summary>
	/// 设置<DummyGameObject/>的图层
	/// </summary>
	/// <param name="_root"></param>
    public static void SetDefaultLayer(GameObject _root)
    {
        if (_root == null)
        {
            return;
        }

        _root.layer = UnityLayerAndTags.mUnityLayer_Default_LayerIndex;

        if (_root.transform.childCount > 0)
        {
            for (int cursor = 0; cursor < _root.transform.childCount; ++cursor)
            {
                SetDefaultLayer(_root.transform.GetChild(cursor).gameObject);
            }
        }
    }

	/// <summary>
	/// 打印剧情调试信息
	/// </summary>
	public static void MovieDebugInfo()
	{
		string sLogInfo = "- NO MOVIE INFO -";
		if (null != mActivedFsmControllers)
		{
			sLogInfo = "**" + "[MOVIE]" + "[" + mMovieController.name + "]" + "**" +
				"[" + Fsm.LastError + "]";
			if (mActivedFsmControllers.Length > 0)
			{
				for (int cursor = 0; cursor < mActivedFsmControllers.Length; ++cursor)
				{
					PlayMakerFSM tempFsm = mActivedFsmControllers[cursor];
					sLogInfo += "-" + "[ " +
									tempFsm.enabled.ToString() + " | " +
									tempFsm.FsmName + " | " +
									tempFsm.ActiveStateName + " ]";
				}
			}
		}
		UnityEngine.Debug.LogWarning(sLogInfo);
	}

	#endregion

}
